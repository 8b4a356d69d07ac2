/*
 * Serializable transfer record locating one numbered plot corner by azimuth and distance, linked
 * to its PlotDetail through PlotDetailGuid.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class PlotCorner
    {
		public int CornerAzimuth { get; set; }

		public float CornerDistance { get; set; }

		public int CornerNumber { get; set; }

		public Guid PlotCornerGuid { get; set; }

		public Guid PlotDetailGuid { get; set; }
    }
}
