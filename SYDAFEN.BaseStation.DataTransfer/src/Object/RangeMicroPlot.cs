/*
 * Serializable transfer record for one numbered micro plot of a RangeMeasurement, also tied to a
 * transect by VriTransectGuid, with per-layer weights.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class RangeMicroPlot
    {
        public RangeMicroPlot()
        {
            // Starts empty so layers can be added without a null check.
            RangeMicroPlotLayers = new List<RangeMicroPlotLayer>();
        }

        public bool CollectedInd { get; set; }

        public string HerbaceousForageDgreCode { get; set; }

        public float? MeasuredPlotArea { get; set; }

        public int PlotNumber { get; set; }

        public Guid RangeMeasurementGuid { get; set; }

        public Guid RangeMicroPlotGuid { get; set; }

        public ICollection<RangeMicroPlotLayer> RangeMicroPlotLayers { get; set; }

        public Guid VriTransectGuid { get; set; }
    }
}
