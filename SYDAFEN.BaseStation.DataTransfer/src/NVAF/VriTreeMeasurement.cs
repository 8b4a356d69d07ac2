/*
 * Holds a tree's VRI measurement codes, flags and log assessments, linked to a tree measurement
 * through TreeMeasurementGuid.
 */
using SYDAFEN.BaseStation.DataTransfer.Object;
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.NVAF
{
    public class VriTreeMeasurement
    {
        public VriTreeMeasurement()
        {
            // Starting with an empty list lets callers add log assessments without a null check.
            LogAssessments = new List<LogAssessment>();
        }
        
        public string BarkRetentionCode { get; set; }

        public string CmiWalkthroughCode { get; set; }

        public string CrownConditionCode { get; set; }

        public ICollection<LogAssessment> LogAssessments { get; set; }

        /// <summary>
        /// Nullable flags keep a question that was not answered apart from an answer of false.
        /// </summary>
        public bool? SuitableForAgeInd { get; set; }

        public bool? SuitableForSiteIndexInd { get; set; }

        public Guid TreeMeasurementGuid { get; set; }

        public Guid VriTreeMeasurementGuid { get; set; }

        public string WildlifeUseCode { get; set; }

        public string WoodConditionCode { get; set; }
    }
}
