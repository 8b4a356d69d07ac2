/*
 * Describes how each field of a SoilFeatureAssessment is labelled, bounded and looked up. The
 * title is "Soil Feature Assessment", and "Notes" is passed as a second base argument. Most fields
 * take one of two shapes: nullable decimal depths capped at 999.9, or nullable coded values tied
 * to a named lookup source. Every getter returns a fresh PropertyMetadata, so a caller may change
 * the result without affecting others.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SoilFeatureAssessmentMetadata : CommentedClassMetadata<SoilFeatureAssessment>
    {
        public SoilFeatureAssessmentMetadata() : base("Soil Feature Assessment", "Notes")
        {}

        public PropertyMetadata BedrockDepth
        {
            // All the decimal depth fields share these bounds: a Minimum of 0 written as a float,
            // a Maximum of 999.9 and MaxLen 5. MaxLen 5 exactly fits the widest value "999.9",
            // which is three digits, a point and one digit. Changing the Maximum without MaxLen
            // lets the two limits disagree.
            get { return new PropertyMetadata { IsNullable = true, Minimum = 0f, Maximum = 999.9, MaxLen = 5, Name = "Bedrock Depth", NumericType = Numeric.Decimal, Property = "BedrockDepth" }; }
        }

        public PropertyMetadata CarbonatesDepth
        {
            get { return new PropertyMetadata { IsNullable = true, Minimum = 0f, Maximum = 999.9, MaxLen = 5, Name = "Carbonates Depth", NumericType = Numeric.Decimal, Property = "CarbonatesDepth" }; }
        }

        public PropertyMetadata DepthIsNotApplicable
        {
            // Sets only Name and Property, so it is not nullable and has no range, length or
            // lookup, unlike every other field here.
            get { return new PropertyMetadata { Name = "Depth Is Not Applicable", Property = "DepthIsNotApplicable" }; }
        }

        public PropertyMetadata FrozenLayerDepth
        {
            get { return new PropertyMetadata { IsNullable = true, Minimum = 0f, Maximum = 999.9, MaxLen = 5, Name = "Frozen Layer Depth", NumericType = Numeric.Decimal, Property = "FrozenLayerDepth" }; }
        }

        public PropertyMetadata HumusForm
        {
            // A letter-coded lookup of up to two characters. MeasurementLocation and
            // PredominantSurficialMaterial follow the same pattern with their own sources.
            get { return new PropertyMetadata { CharType = CharType.Letter, IsNullable = true, LookupSource = "HumusForm", MaxLen = 2, Name = "Humus Form", Property = "HumusForm" }; }
        }

        public PropertyMetadata MeasurementLocation
        {
            get { return new PropertyMetadata { CharType = CharType.Letter, IsNullable = true, LookupSource = "MeasurementLocation", MaxLen = 2, Name = "Measurement Location", Property = "MeasurementLocation" }; }
        }

        public PropertyMetadata MottlesDepth
        {
            get { return new PropertyMetadata { IsNullable = true, Minimum = 0f, Maximum = 999.9, MaxLen = 5, Name = "Mottles Depth", NumericType = Numeric.Decimal, Property = "MottlesDepth" }; }
        }

        public PropertyMetadata PitDepth
        {
            get { return new PropertyMetadata { IsNullable = true, Minimum = 0f, Maximum = 999.9, MaxLen = 5, Name = "Pit Depth", NumericType = Numeric.Decimal, Property = "PitDepth" }; }
        }

        public PropertyMetadata PredominantSurficialMaterial
        {
            get { return new PropertyMetadata { CharType = CharType.Letter, IsNullable = true, LookupSource = "SurficialMaterial", MaxLen = 2, Name = "Predominant Surface Material", Property = "PredominantSurficialMaterial" }; }
        }

        public PropertyMetadata RootRestPanDepth
        {
            get { return new PropertyMetadata { IsNullable = true, Minimum = 0f, Maximum = 999.9, MaxLen = 5, Name = "Root Rest. Pan Depth", NumericType = Numeric.Decimal, Property = "RootRestPanDepth" }; }
        }

        public PropertyMetadata SecondarySurficialMaterial
        {
            // Shares the SurficialMaterial lookup with the predominant material but sets no
            // CharType, unlike the predominant field's Letter.
            get { return new PropertyMetadata { IsNullable = true, LookupSource = "SurficialMaterial", MaxLen = 2, Name = "Secondary Surface Material", Property = "SecondarySurficialMaterial" }; }
        }

        public PropertyMetadata SoilClassification
        {
            // Digits only, up to nine characters, with no lookup source, so it is checked by
            // character type and length alone.
            get { return new PropertyMetadata { CharType = CharType.Number, IsNullable = true, MaxLen = 9, Name = "Soil Classification", Property = "SoilClassification" }; }
        }

        public PropertyMetadata SoilColor
        {
            // The label and lookup source use the spelling "Colour" while Property stays
            // "SoilColor". Each string is matched as written, so renaming the member leaves them
            // unchanged.
            get { return new PropertyMetadata { CharType = CharType.Letter, IsNullable = true, LookupSource = "SoilColour", MaxLen = 1, Name = "Soil Colour", Property = "SoilColor" }; }
        }

        public PropertyMetadata SoilDrainage
        {
            // Single-character letter codes.
            get { return new PropertyMetadata { CharType = CharType.Letter, IsNullable = true, LookupSource = "SoilDrainage", MaxLen = 1, Name = "Soil Drainage", Property = "SoilDrainage" }; }
        }

        public PropertyMetadata SoilMoisture
        {
            get { return new PropertyMetadata { CharType = CharType.Letter, IsNullable = true, LookupSource = "SoilMoisture", MaxLen = 1, Name = "Soil Moisture", Property = "SoilMoisture" }; }
        }

        public PropertyMetadata WaterTableDepth
        {
            // Uses the same bounds as the other depths: a value such as 12.5 passes, while 1000.0
            // exceeds both the Maximum and MaxLen 5.
            get { return new PropertyMetadata { IsNullable = true, Minimum = 0f, Maximum = 999.9, MaxLen = 5, Name = "Water Table Depth", NumericType = Numeric.Decimal, Property = "WaterTableDepth" }; }
        }
    }
}
