/*
 * Serializable transfer record for one measurement on a site visit, optionally tied to a plot
 * through the nullable PlotGuid, with tree measurements, an ecosystem description, small live tree
 * tallies and a VRI sample measurement.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Contract;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class SampleMeasurement
    {
        public string CommentText { get; set; }

        [GroundCallExportExclude]
        public string EfrUnitId { get; set; }

        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime MeasurementDate { get; set; }

        public string MeasurementStatusCode { get; set; }

        public Guid? PlotGuid { get; set; }

        public Guid SampleMeasurementGuid { get; set; }

        public string SampleMeasurementTypeCode { get; set; }

        public Guid SampleSiteVisitGuid { get; set; }

        [GroundCallExportExclude]
        public SiteEcosystemDescription SiteEcosystemDescription { get; set; }

        [GroundCallExportExclude]
        public ICollection<SmallLiveTreeTally> SmallLiveTreeTallies { get; set; }

        /// <summary>
        /// Neither collection here is initialized by a constructor, so both are null until
        /// assigned.
        /// </summary>
        public ICollection<TreeMeasurement> TreeMeasurements { get; set; }

        [GroundCallExportExclude]
        public VriSampleMeasurement VriSampleMeasurement { get; set; }
    }
}
