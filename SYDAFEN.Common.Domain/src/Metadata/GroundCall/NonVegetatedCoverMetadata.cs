using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.GroundCall
{
	/// <summary>
	/// Non-Vegetated Cover metadata
	/// </summary>
	public class NonVegetatedCoverMetadata : ClassMetadata<NonVegetatedCover>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NonVegetatedCoverMetadata()
			: base("Non-Vegetated Cover") { }

		/// <summary>
		/// Category
		/// </summary>
		public PropertyMetadata Category
		{
			get
			{
				// Category uses Letter without Upper, unlike most coded fields here. It is
				// nullable, so it may be left empty.
				return new PropertyMetadata
				{
					CharType = CharType.Letter,
					IsNullable = true,
					LookupSource = "NonVegetatedCategory",
					MaxLen = 2,
					Property = "Category"
				};
			}
		}
		/// <summary>
		/// Cover Percent
		/// </summary>
		public PropertyMetadata CoverPercent
		{
			get
			{
				// No minimum is set; the unsigned kind and MaxLen 3 keep entries between 0 and
				// 100.
				return new PropertyMetadata
				{
					CharType = CharType.Number,
					IsNullable = true,
					Maximum = 100,
					MaxLen = 3,
					Name = "Cover Percent",
					NumericType = Numeric.PosIntegral,
					Property = "CoverPercent"
				};
			}
		}
	}
}
