/*
 * Provides the rules for a StumpTally, labeled "Stump Plot". It has coded fields such as damage
 * agent, species, wildlife use and wood condition, tied to lookup sources. It also has numeric
 * fields for diameters, length, frequency and sound wood percent. Only WildlifeSpecies and
 * WildlifeUse set IsNullable, and no field sets Minimum or Maximum, so the only bounds given are
 * MaxLen and numeric kind. The two diameter getters are static, while the rest are instance
 * members.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Site
{
	/// <summary>
	/// Stump Tally metadata
	/// </summary>
	public class StumpTallyMetadata : CommentedClassMetadata<StumpTally>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public StumpTallyMetadata()
			: base("Stump Plot") { }

		/// <summary>
		/// Bark Retention
		/// </summary>
		public PropertyMetadata BarkRetention
		{
			get
			{
				// The display Name is the same string as the property and the lookup source.
				return new PropertyMetadata
				{
					MaxLen = 1,
					Name = "BarkRetention",
					Property = "BarkRetention",
					LookupSource = "BarkRetention"
				};
			}
		}
		/// <summary>
		/// Damage Agent
		/// </summary>
		public PropertyMetadata DamageAgent
		{
			get
			{
				// Damage agent carries DefaultNotAllowed and a LookupFilter on the Value field of
				// the lookup entries, of type StartsWith with the text DR, applied to the
				// DamageAgent lookup. A new filter object is built on every read, as is the
				// metadata itself.
				return new PropertyMetadata
				{
					DefaultNotAllowed = true,
					LookupFilter = new Utility.Lookup.LookupFilter
					{
						LookupFilterFieldType = Utility.Lookup.LookupFilterFieldType.Value,
						FilterType = Utility.Lookup.LookupFilterType.StartsWith,
						FilterText = "DR"
					},
					LookupSource = "DamageAgent",
					MaxLen = 3,
					Name = "Damage Agent",
					Property = "DamageAgent"
				};
			}
		}
		/// <summary>
		/// Diameter Inside Bark
		/// </summary>
		public static PropertyMetadata DiameterInsideBark
		{
			// Because it is static, it is read as StumpTallyMetadata.DiameterInsideBark without an
			// instance. It and DiameterOutsideBark share the same five-character decimal limit.
			get
			{
				return new PropertyMetadata
				{
					MaxLen = 5,
					NumericType = Numeric.Decimal,
					Name = "Diameter Inside Bark",
					Property = "DiameterInsideBark"
				};
			}
		}
		/// <summary>
		/// Diameter Outside Bark
		/// </summary>
		public static PropertyMetadata DiameterOutsideBark
		{
			get
			{
				return new PropertyMetadata
				{
					MaxLen = 5,
					NumericType = Numeric.Decimal,
					Name = "Diameter Outside Bark",
					Property = "DiameterOutsideBark"
				};
			}
		}
		/// <summary>
		/// Frequency
		/// </summary>
		public PropertyMetadata Frequency
		{
			get
			{
				// The numeric kind is PosFloatingPoint, with a MaxLen of 3 characters including any
				// decimal point.
				return new PropertyMetadata
				{
					MaxLen = 3,
					NumericType = Numeric.PosFloatingPoint,
					Property = "Frequency"
				};
			}
		}
		/// <summary>
		/// Length
		/// </summary>
		public PropertyMetadata Length
		{
			get
			{
				// Length is a decimal of four characters with no display Name.
				return new PropertyMetadata
				{
					MaxLen = 4,
					NumericType = Numeric.Decimal,
					Property = "Length"
				};
			}
		}
		/// <summary>
		/// Sound Wood Percent
		/// </summary>
		public PropertyMetadata SoundWoodPercent
		{
			get
			{
				// MaxLen 3 is the only bound on this positive integer; no Maximum is given.
				return new PropertyMetadata
				{
					MaxLen = 3,
					NumericType = Numeric.PosIntegral,
					Name = "Sound Wood Percent",
					Property = "SoundWoodPercent"
				};
			}
		}
		/// <summary>
		/// Tree Species
		/// </summary>
		public PropertyMetadata TreeSpecies
		{
			get
			{
				// Tree species is limited to three upper-case letters from the TreeSpecies lookup.
				return new PropertyMetadata
				{
					CharType = CharType.Letter | CharType.Upper,
					LookupSource = "TreeSpecies",
					MaxLen = 3,
					Name = "Tree Species",
					Property = "TreeSpecies"
				};
			}
		}
		/// <summary>
		/// Wildlife Species
		/// </summary>
		public PropertyMetadata WildlifeSpecies
		{
			get
			{
				// Shown as Wildlife User, a one-letter code. It is nullable, as is WildlifeUse
				// below, which is shown as Wildlife Activity.
				return new PropertyMetadata
				{
					IsNullable = true,
					CharType = CharType.Letter | CharType.Upper,
					LookupSource = "WildlifeSpecies",
					MaxLen = 1,
					Name = "Wildlife User",
					Property = "WildlifeSpecies"
				};
			}
		}
		/// <summary>
		/// Wildlife Use
		/// </summary>
		public PropertyMetadata WildlifeUse
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true,
					CharType = CharType.Letter | CharType.Upper,
					LookupSource = "WildlifeUse",
					MaxLen = 1,
					Name = "Wildlife Activity",
					Property = "WildlifeUse"
				};
			}
		}
		/// <summary>
		/// Wood Condition
		/// </summary>
		public PropertyMetadata WoodCondition
		{
			get
			{
				// DefaultValue is the string "1", a single digit that fits the one-character,
				// positive-integer limits of this WoodCondition lookup code.
				return new PropertyMetadata
				{
					CharType = CharType.Number,
					DefaultValue = "1",
					LookupSource = "WoodCondition",
					MaxLen = 1,
					Name = "Wood Condition",
					NumericType = Numeric.PosIntegral,
					Property = "WoodCondition"
				};
			}
		}
	}
}
