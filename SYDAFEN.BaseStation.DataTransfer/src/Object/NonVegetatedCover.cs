/*
 * Serializable transfer record giving one non-vegetated category's cover percent within a
 * CalibrationCall, linked by CalibrationCallGuid.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
	[Serializable]
	public class NonVegetatedCover
	{
		public Guid CalibrationCallGuid { get; set; }

		public string NonVegetatedCategoryCode { get; set; }

		public Guid NonVegetatedCoverGuid { get; set; }

		public int NonVegetatedCoverPercent { get; set; }
	}
}
