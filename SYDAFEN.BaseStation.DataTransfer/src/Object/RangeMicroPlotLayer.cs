/*
 * Serializable transfer record for one layer's oven-dry weight within a micro plot, linked by
 * RangeMicroPlotGuid.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class RangeMicroPlotLayer
    {
		public string MicroPlotLayerCode { get; set; }

		public float? OvenDryWeight { get; set; }

		public Guid RangeMicroPlotGuid { get; set; }

		public Guid RangeMicroPlotLayerGuid { get; set; }
    }
}
