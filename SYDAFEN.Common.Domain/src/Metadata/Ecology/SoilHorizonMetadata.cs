/*
 * Defines the single rule for a SoilHorizon: Designation is optional, alphanumeric and at most
 * five characters, and is built as a new PropertyMetadata on every read.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
	/// <summary>
	/// Soil Horizon metadata
	/// </summary>
	public class SoilHorizonMetadata : ClassMetadata<SoilHorizon>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SoilHorizonMetadata()
			: base("Soil Horizon") { }

		/// <summary>
		/// Designation
		/// </summary>
		public PropertyMetadata Designation
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.AlphaNumeric,
					IsNullable = true,
					MaxLen = 5,
					Property = "Designation"
				};
			}
		}
	}
}
