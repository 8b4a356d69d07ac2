/*
 * Gives the input rules for a RangeMicroPlotLayer: a coded cover type checked against the
 * MicroPlotLayer lookup, and an optional weight. Each is returned as a new PropertyMetadata on
 * every read.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
	/// <summary>
	/// Range Microplot Layer metadata
	/// </summary>
	public class RangeMicroPlotLayerMetadata : ClassMetadata<RangeMicroPlotLayer>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RangeMicroPlotLayerMetadata()
			: base("Range Microplot Layer") { }

		/// <summary>
		/// Code
		/// </summary>
		public PropertyMetadata Code
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Letter | CharType.Upper,
					IsNullable = true,
					LookupSource = "MicroPlotLayer",
					MaxLen = 2,
					Name = "Cover Type",
					Property = "Code"
				};
			}
		}
		/// <summary>
		/// Weight
		/// </summary>
		public PropertyMetadata Weight
		{
			get
			{
				// No display Name is set here, unlike Code. MaxLen 8 is the length of "9999.999",
				// the largest allowed weight, and the floor is 0.001.
				return new PropertyMetadata
				{
					IsNullable = true,
					NumericType = Numeric.Decimal,
					MaxLen = 8,
					Minimum = 0.001f,
					Maximum = 9999.999f,
					Property = "Weight"
				};
			}
		}
	}
}
