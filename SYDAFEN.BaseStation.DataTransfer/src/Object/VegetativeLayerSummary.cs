/*
 * Summarizes one forest cover layer for a VRI sample measurement, with a required estimated total
 * percent and an optional measured one.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    public class VegetativeLayerSummary
    {
        public string CommentText { get; set; }

        public float EstimatedTotalPercent { get; set; }

        public string ForestCoverLayerCode { get; set; }

        public float? MeasuredTotalPercent { get; set; }

        public Guid VegetativeLayerSummaryGuid { get; set; }

        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
