/*
 * Sets out the rules for a CalibrationCall, registered with the base under the label "Ground
 * Call". Six properties are required: CallIdentifier and five lookup-coded fields, each with
 * IsNullable false and DefaultNotAllowed true. The rest are optional numbers and set only a
 * Maximum. These are either whole-number percents and counts, or decimal measures such as basal
 * area and shrub height. Every getter builds a new PropertyMetadata per read, so a caller can
 * change the result without affecting other callers.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.GroundCall
{
	/// <summary>
	/// CalibrationCall metadata
	/// </summary>
	public class CalibrationCallMetadata : IdClassMetadata<CalibrationCall>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CalibrationCallMetadata()
			: base("Ground Call") { }

		/// <summary>
		/// Basal Area Factor
		/// </summary>
		public PropertyMetadata BasalAreaFactor
		{
			get
			{
				// The Float character type is used here alongside Numeric.Decimal; MaxLen 6
				// fits "999.99".
				return new PropertyMetadata
				{
					CharType = CharType.Float,
					IsNullable = true,
					Maximum = 999.99f,
					MaxLen = 6,
					Name = "Basal Area Factor",
					NumericType = Numeric.Decimal,
					Property = "BasalAreaFactor"
				};
			}
		}
		/// <summary>
		/// Bryoid Cover Percent
		/// </summary>
		public PropertyMetadata BryoidCoverPercent
		{
			get
			{
				// The percent fields in this class (bryoid, herb and shrub crown closure) allow up
				// to 100 with MaxLen 3, the digit count of "100". None of them sets a Minimum.
				return new PropertyMetadata
				{
					CharType = CharType.Number,
					IsNullable = true,
					Maximum = 100,
					MaxLen = 3,
					Name = "Bryoid Cover Percent",
					NumericType = Numeric.PosIntegral,
					Property = "BryoidCoverPercent"
				};
			}
		}
		/// <summary>
		/// Call Identifier
		/// </summary>
		public PropertyMetadata CallIdentifier
		{
			get
			{
				// This field is required: IsNullable is false and DefaultNotAllowed is set, the
				// same pairing used by the five coded fields below. It takes letters and digits,
				// up to 20 characters.
				return new PropertyMetadata
				{
					CharType = CharType.AlphaNumeric,
					DefaultNotAllowed = true,
					IsNullable = false,
					MaxLen = 20,
					Name = "Identifier",
					Property = "CallIdentifier"
				};
			}
		}
		/// <summary>
		/// Dead Stems Per Hectare
		/// </summary>
		public PropertyMetadata DeadStemsPerHectare
		{
			get
			{
				// The property holds dead stems per hectare but is shown under the Name Snags. The
				// maximum of 9999 fills the four-character limit.
				return new PropertyMetadata
				{
					CharType = CharType.Number,
					IsNullable = true,
					Maximum = 9999,
					MaxLen = 4,
					Name = "Snags",
					NumericType = Numeric.PosIntegral,
					Property = "DeadStemsPerHectare"
				};
			}
		}
		/// <summary>
		/// Herb Cover Percent
		/// </summary>
		public PropertyMetadata HerbCoverPercent
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Number,
					IsNullable = true,
					Maximum = 100,
					MaxLen = 3,
					Name = "Herb Cover Percent",
					NumericType = Numeric.PosIntegral,
					Property = "HerbCoverPercent"

				};
			}
		}
		/// <summary>
		/// Herb Cover Type
		/// </summary>
		public PropertyMetadata HerbCoverType
		{
			get
			{
				// Herb cover type is the only required code here with a two-character limit; the
				// other required codes use MaxLen 1.
				return new PropertyMetadata
				{
					CharType = CharType.Letter | CharType.Upper,
					DefaultNotAllowed = true,
					IsNullable = false,
					LookupSource = "HerbCoverType",
					MaxLen = 2,
					Name = "Herb Cover Type",
					Property = "HerbCoverType"
				};
			}
		}
		/// <summary>
		/// Modifying Process
		/// </summary>
		public PropertyMetadata ModifyingProcess
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Letter | CharType.Upper,
					DefaultNotAllowed = true,
					IsNullable = false,
					LookupSource = "ModifyingProcess",
					MaxLen = 1,
					Name = "Modifying Process",
					Property = "ModifyingProcess"
				};
			}
		}
		/// <summary>
		/// Shrub Crown Closure Percent
		/// </summary>
		public PropertyMetadata ShrubCrownClosurePercent
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Number,
					IsNullable = true,
					Maximum = 100,
					MaxLen = 3,
					Name = "Shrub Crown Closure Percent",
					NumericType = Numeric.PosIntegral,
					Property = "ShrubCrownClosurePercent"

				};
			}
		}
		/// <summary>
		/// Shrub Height
		/// </summary>
		public PropertyMetadata ShrubHeight
		{
			get
			{
				// MaxLen 4 matches "99.9", the largest shrub height.
				return new PropertyMetadata
				{
					CharType = CharType.Float,
					IsNullable = true,
					Maximum = 99.9f,
					MaxLen = 4,
					Name = "Shrub Height",
					NumericType = Numeric.Decimal,
					Property = "ShrubHeight"
				};
			}
		}
		/// <summary>
		/// Site Position Meso
		/// </summary>
		public PropertyMetadata SitePositionMeso
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Letter | CharType.Upper,
					DefaultNotAllowed = true,
					IsNullable = false,
					LookupSource = "SitePositionMeso",
					MaxLen = 1,
					Name = "Site Position Meso",
					Property = "SitePositionMeso"
				};
			}
		}
		/// <summary>
		/// Soil Moisture Regime
		/// </summary>
		public PropertyMetadata SoilMoistureRegime
		{
			get
			{
				// The other required codes take upper-case letters, but this moisture regime code
				// is a single digit from the SoilMoistureRegime lookup.
				return new PropertyMetadata
				{
					CharType = CharType.Number,
					DefaultNotAllowed = true,
					IsNullable = false,
					LookupSource = "SoilMoistureRegime",
					MaxLen = 1,
					Name = "Soil Moisture Regime",
					Property = "SoilMoistureRegime"
				};
			}
		}
		/// <summary>
		/// Soil Nutrient Regime
		/// </summary>
		public PropertyMetadata SoilNutrientRegime
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Letter | CharType.Upper,
					DefaultNotAllowed = true,
					IsNullable = false,
					LookupSource = "SoilNutrientRegime",
					MaxLen = 1,
					Name = "Soil Nutrient Regime",
					Property = "SoilNutrientRegime"
				};
			}
		}
		/// <summary>
		/// Total Basal Area
		/// </summary>
		public PropertyMetadata TotalBasalArea
		{
			get
			{
				// Same limits as BasalAreaFactor, 999.99 in six characters, but shown under the
				// Name Basal Area.
				return new PropertyMetadata
				{
					CharType = CharType.Float,
					IsNullable = true,
					Maximum = 999.99f,
					MaxLen = 6,
					Name = "Basal Area",
					NumericType = Numeric.Decimal,
					Property = "TotalBasalArea"

				};
			}
		}
		/// <summary>
		/// Total Density
		/// </summary>
		public PropertyMetadata TotalDensity
		{
			get
			{
				// 99999999 has eight digits, which matches MaxLen 8. The display Name is Density.
				return new PropertyMetadata
				{
					CharType = CharType.Number,
					IsNullable = true,
					Maximum = 99999999,
					MaxLen = 8,
					Name = "Density",
					NumericType = Numeric.PosIntegral,
					Property = "TotalDensity"

				};
			}
		}
	}
}
