using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
	/// <summary>
	/// Maps the allow purpose types for a measurement type
	/// </summary>
	public class PurposeMeasurementType:BaseData
	{
		/// <summary>
		/// FK to PlotMeasurementType table.
		/// </summary>
		[LookupSource("PlotMeasurementType")]
		public string PlotMeasurementType { get; set; }

		/// <summary>
		/// FK to SitePurposeType table.
		/// </summary>
		[LookupSource("SitePurposeType")]
		public string SitePurposeType { get; set; }
	}
}
