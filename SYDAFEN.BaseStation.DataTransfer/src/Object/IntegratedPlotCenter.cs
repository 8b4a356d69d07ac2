/*
 * Serializable transfer record for an integrated plot centre linked to site navigation, giving GPS
 * and pin offsets as azimuth/distance pairs, with its PointLocation held both embedded and by
 * PointLocationGuid.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
	[Serializable]
	public class IntegratedPlotCenter
	{
		public string GpsProcessedFileName { get; set; }

		public Guid IntegratedPlotCenterGuid { get; set; }

		public int? OffsetGpsAzimuth { get; set; }

		public float? OffsetGpsDistance { get; set; }

		public int? OffsetPinToIpcAzimuth { get; set; }

		public float? OffsetPinToIpcDistance { get; set; }

		public PointLocation PointLocation { get; set; }

		public Guid PointLocationGuid { get; set; }

		public Guid SiteNavigationGuid { get; set; }
	}
}
