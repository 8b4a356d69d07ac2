/*
 * Defines the rules for a PlotCorner, where all three values are required: an azimuth in whole
 * degrees, a decimal distance and a corner number. Each getter returns a new PropertyMetadata per
 * call.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Site
{
	/// <summary>
	/// Plot Corner metadata
	/// </summary>
	public class PlotCornerMetadata : ClassMetadata<PlotCorner>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PlotCornerMetadata()
			: base("Plot Corner") { }

		/// <summary>
		/// Azimuth
		/// </summary>
		public PropertyMetadata Azimuth
		{
			get
			{
				// The range 0 to 359 fits in three digits, so 360 falls outside it.
				return new PropertyMetadata
				{
					MaxLen = 3,
					Minimum = 0,
					Maximum = 359,
					IsNullable = false,
					NumericType = Numeric.PosIntegral,
					Property = "Azimuth"
				};
			}
		}
		/// <summary>
		/// Distance
		/// </summary>
		public PropertyMetadata Distance
		{
			get
			{
				// 999.99 fills MaxLen 6 exactly.
				return new PropertyMetadata
				{
					IsNullable = false,
					MaxLen = 6,
					Minimum = 0.0f,
					Maximum = 999.99f,
					NumericType = Numeric.Decimal,
					Property = "Distance"
				};
			}
		}
		/// <summary>
		/// Number
		/// </summary>
		public PropertyMetadata Number
		{
			get
			{
				// Corner numbers run from 1 to 4, so one digit is enough.
				return new PropertyMetadata
				{
					IsNullable = false,
					MaxLen = 1,
					Minimum = 1,
					Maximum = 4,
					NumericType = Numeric.PosIntegral,
					Property = "Number"
				};
			}
		}
	}
}
