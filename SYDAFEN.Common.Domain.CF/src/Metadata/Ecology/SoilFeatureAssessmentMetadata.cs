/*
 * Describes each field of a soil feature assessment. Depths are optional numbers from 0 to 999.9.
 * Coded fields are short strings drawn from named lookups. Notes come from the base comments
 * property. Every getter builds a fresh PropertyMetadata, so changing a returned object does not
 * affect later reads.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
	public class SoilFeatureAssessmentMetadata : CommentedClassMetadata<SoilFeatureAssessment>
	{
		/// <summary>
		/// The base receives Notes as the display name of the comments property, while the Property
		/// stays Comments and no filter is set.
		/// </summary>
		public SoilFeatureAssessmentMetadata()
			: base("Soil Feature Assessment", "Notes")
		{
		}

		public PropertyMetadata BedrockDepth
		{
			get
			{
				// MaxLen 5 fits the largest allowed value, 999.9, written as five characters. The
				// same range, type and length repeat for each depth below, so a change to the
				// limit must be made in each one.
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "BedrockDepth",
					Name = "Bedrock Depth",
					Minimum = 0f, 
					Maximum = 999.9,
					IsNullable = true,
					NumericType = Numeric.UnsignedFloat_999_9,
					MaxLen = 5
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata CarbonatesDepth
		{
			get
			{
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "CarbonatesDepth",
					Name = "Carbonates Depth",
					Minimum = 0f, 
					Maximum = 999.9,
					IsNullable = true,
					NumericType = Numeric.UnsignedFloat_999_9,
					MaxLen = 5
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata DepthIsNotApplicable {
			get {
				// Only Property and Name are set, so every other setting keeps the
				// PropertyMetadata default, unlike the depth fields.
				PropertyMetadata propertyMetadata = new PropertyMetadata {
					Property = "DepthIsNotApplicable",
					Name = "Depth Is Not Applicable"
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata FrozenLayerDepth
		{
			get
			{
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "FrozenLayerDepth",
					Name = "Frozen Layer Depth",
					Minimum = 0f, 
					Maximum = 999.9,
					IsNullable = true,
					NumericType = Numeric.UnsignedFloat_999_9,
					MaxLen = 5
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata HumusForm
		{
			get
			{
				// Two-character alphanumeric codes from the HumusForm lookup; a blank value is
				// allowed.
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "HumusForm",
					Name = "Humus Form",
					MaxLen = 2,
					CharType = CharType.Alphanumeric,
					IsNullable = true,
					LookupSource = "HumusForm"
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata MeasurementLocation
		{
			get
			{
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "MeasurementLocation",
					Name = "Measurement Location",
					MaxLen = 2,
					CharType = CharType.Alphanumeric,
					IsNullable = true,
					LookupSource = "MeasurementLocation"
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata MottlesDepth
		{
			get
			{
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "MottlesDepth",
					Name = "Mottles Depth",
					Minimum = 0f, 
					Maximum = 999.9,
					IsNullable = true,
					NumericType = Numeric.UnsignedFloat_999_9,
					MaxLen = 5
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata PitDepth
		{
			get
			{
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "PitDepth",
					Name = "Pit Depth",
					Minimum = 0f, 
					Maximum = 999.9,
					IsNullable = true,
					NumericType = Numeric.UnsignedFloat_999_9,
					MaxLen = 5
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata PredominantSurficialMaterial
		{
			get
			{
				// The display name says Surface while the property says Surficial. Name is only
				// the label, so renaming it does not change which property is described.
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "PredominantSurficialMaterial",
					Name = "Predominant Surface Material",
					MaxLen = 2,
					CharType = CharType.Alphanumeric,
					IsNullable = true,
					LookupSource = "SurficialMaterial"
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata RootRestPanDepth
		{
			get
			{
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "RootRestPanDepth",
					Name = "Root Rest. Pan Depth",
					Minimum = 0f, 
					Maximum = 999.9,
					IsNullable = true,
					NumericType = Numeric.UnsignedFloat_999_9,
					MaxLen = 5
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata SecondarySurficialMaterial
		{
			get
			{
				// Shares the SurficialMaterial lookup with the predominant material but sets no
				// CharType, so it keeps the default character rule.
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "SecondarySurficialMaterial",
					Name = "Secondary Surface Material",
					MaxLen = 2,
					IsNullable = true,
					LookupSource = "SurficialMaterial"
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata SoilClassification
		{
			get
			{
				// Up to nine characters with no lookup, so values are not limited to a code list.
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "SoilClassification",
					Name = "Soil Classification",
					MaxLen = 9,
					CharType = CharType.Default,
					IsNullable = true
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata SoilColor
		{
			get
			{
				// Property and LookupSource use different spellings, SoilColor and SoilColour;
				// keep each as it stands when editing.
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "SoilColor",
					Name = "Soil Colour",
					MaxLen = 1,
					IsNullable = true,
					LookupSource = "SoilColour",
					CharType = CharType.Alphanumeric
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata SoilDrainage
		{
			get
			{
				// One alphabetical character taken from the SoilDrainage lookup; SoilMoisture
				// below follows the same pattern with its own lookup.
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "SoilDrainage",
					Name = "Soil Drainage",
					CharType = CharType.Alphabetical,
					MaxLen = 1,
					IsNullable = true,
					LookupSource = "SoilDrainage"
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata SoilMoisture
		{
			get
			{
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "SoilMoisture",
					Name = "Soil Moisture",
					CharType = CharType.Alphabetical,
					MaxLen = 1,
					IsNullable = true,
					LookupSource = "SoilMoisture"
				};

				return propertyMetadata;
			}
		}

		public PropertyMetadata WaterTableDepth
		{
			get
			{
				// Last of the depth fields, with the same 0 to 999.9 range and five-character
				// limit as BedrockDepth.
				PropertyMetadata propertyMetadata = new PropertyMetadata
				{
					Property = "WaterTableDepth",
					Name = "Water Table Depth",
					Minimum = 0f, 
					Maximum = 999.9,
					IsNullable = true,
					NumericType = Numeric.UnsignedFloat_999_9,
					MaxLen = 5
				};

				return propertyMetadata;
			}
		}
	}
}
