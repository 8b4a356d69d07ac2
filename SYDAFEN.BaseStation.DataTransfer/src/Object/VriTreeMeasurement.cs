/*
 * Holds VRI tree codes, suitability flags and log assessments for the tree measurement named by
 * TreeMeasurementGuid, and TreeMeasurement refers to this type. It has no WildlifeUseCode, unlike
 * the NVAF class with the same name.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    public class VriTreeMeasurement
    {
        public VriTreeMeasurement()
        {
            LogAssessments = new List<LogAssessment>();
        }

        public string BarkRetentionCode { get; set; }

        public string CmiWalkthroughCode { get; set; }

        public string CrownConditionCode { get; set; }

        public ICollection<LogAssessment> LogAssessments { get; set; }

        public bool? SuitableForAgeInd { get; set; }

        public bool? SuitableForSiteIndexInd { get; set; }

        public Guid TreeMeasurementGuid { get; set; }

        public Guid VriTreeMeasurementGuid { get; set; }

        public string WoodConditionCode { get; set; }

    }
}
