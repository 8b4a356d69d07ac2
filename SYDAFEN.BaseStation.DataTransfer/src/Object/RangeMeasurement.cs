/*
 * Serializable transfer record for a range measurement under a VRI sample measurement, with
 * nullable collected flags and oven-dry weights for forbs and graminoids, and its micro plots.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class RangeMeasurement
    {
        public RangeMeasurement()
        {
            // Starts empty; each RangeMicroPlot points back through RangeMeasurementGuid.
            RangeMicroPlots = new List<RangeMicroPlot>();
        }

        public string CommentText { get; set; }

        public bool? ForbsCollectedInd { get; set; }

        public float? ForbsOvenDryWeight { get; set; }

        public bool? GraminoidsCollectedInd { get; set; }

        public float? GraminoidsOvenDryWeight { get; set; }

        public string PlotSegmentCode { get; set; }

        public Guid RangeMeasurementGuid { get; set; }

        public ICollection<RangeMicroPlot> RangeMicroPlots { get; set; }

        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
