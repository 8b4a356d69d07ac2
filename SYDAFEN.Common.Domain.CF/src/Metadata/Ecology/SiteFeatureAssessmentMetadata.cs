/*
 * Declares field metadata for SiteFeatureAssessment, with the base class given the title
 * "SiteFeatureAssessment". Each property getter builds a new PropertyMetadata. It sets the display
 * name, the entity property it maps to and the maximum length, plus, depending on the field,
 * nullability, a numeric kind or a lookup source. Because a fresh object is returned on every
 * read, changing a returned descriptor has no effect on later reads of the same property.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SiteFeatureAssessmentMetadata: CommentedClassMetadata<SiteFeatureAssessment>
    {
        public SiteFeatureAssessmentMetadata(): base("SiteFeatureAssessment") {}
       
        /// <summary>
        /// Only MaxLen 3 and a non-negative integer type constrain the bearing here; no Maximum is
        /// set, so 360 and 999 both fit the three-character length.
        /// </summary>
        public PropertyMetadata AspectBearing { get { return new PropertyMetadata {IsNullable = true, MaxLen = 3, Name = "Aspect Bearing", Property = "AspectBearing", NumericType = Numeric.IntegerZeroOrMore}; } }
        public PropertyMetadata AspectIsLevel { get { return new PropertyMetadata {IsNullable = true, MaxLen = 1, Name = "Aspect Is Level", Property = "AspectIsLevel"}; } }
        /// <summary>
        /// Percent fields use MaxLen 3 so that 100 fits, but none of them sets a Maximum of 100 in
        /// this metadata.
        /// </summary>
        public PropertyMetadata BedrockSubstratePercent { get { return new PropertyMetadata {IsNullable = true, MaxLen = 3, Name = "Bedrock Substrate Percent", Property = "BedrockSubstratePercent", NumericType = Numeric.IntegerZeroOrMore}; } }
        /// <summary>
        /// Elevation allows up to 10 characters of non-negative integer and has no Maximum.
        /// </summary>
        public PropertyMetadata Elevation { get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Elevation", Property = "Elevation", NumericType = Numeric.IntegerZeroOrMore}; } }
        public PropertyMetadata FloodHazard { get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Flood Hazard", Property = "FloodHazard", LookupSource = "FloodHazard"}; } }
        public PropertyMetadata FlowingWaterPercent { get { return new PropertyMetadata {IsNullable = true, MaxLen = 3, Name = "Flowing Water Percent", Property = "FlowingWaterPercent", NumericType = Numeric.IntegerZeroOrMore}; } }
        /// <summary>
        /// These four Yes/No flags do not set IsNullable, so they keep PropertyMetadata's default
        /// instead of being marked nullable like the other fields.
        /// </summary>
        public PropertyMetadata HasBetweenPlotGullies { get { return new PropertyMetadata {LookupSource = "YesNo", MaxLen = 1, Name = "Has Between Plot Gullies", Property = "HasBetweenPlotGullies"}; } }
        public PropertyMetadata HasGulliesOnIntegratedPlot { get { return new PropertyMetadata {MaxLen = 1, Name = "Has Gullies On Integrated Plot", Property = "HasGulliesOnIntegratedPlot", LookupSource="YesNo"}; } }
        public PropertyMetadata HasSlopeFailureBetweenPlots { get { return new PropertyMetadata {MaxLen = 1, Name = "Has Slope Failure Between Plots", Property = "HasSlopeFailureBetweenPlots", LookupSource="YesNo"}; } }
        public PropertyMetadata HasSlopeFailureOnIntegratedPlot { get { return new PropertyMetadata {MaxLen = 1, Name = "Has Slope Failure On Integrated Plot", Property = "HasSlopeFailureOnIntegratedPlot", LookupSource="YesNo"}; } }
        /// <summary>
        /// Lookup-backed fields take their allowed values from the lookup source named here, and
        /// each allows up to 10 characters.
        /// </summary>
        public PropertyMetadata MeasurementLocation { get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Measurement Location", Property = "MeasurementLocation", LookupSource = "MeasurementLocation"}; } }
        public PropertyMetadata Microtopography { get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Microtopography", Property = "Microtopography", LookupSource = "Microtopography"}; } }
        public PropertyMetadata RockFragmentSubstratePercent { get { return new PropertyMetadata {IsNullable = true, MaxLen = 3, Name = "Rock Fragment Substrate Percent", Property = "RockFragmentSubstratePercent", NumericType = Numeric.IntegerZeroOrMore}; } }
        /// <summary>
        /// The member name differs from the target: it binds to the entity's Comments property and
        /// allows up to 4000 characters.
        /// </summary>
        public PropertyMetadata SiteFeatureComments { get { return new PropertyMetadata {IsNullable = true, MaxLen = 4000, Name = "Site Feature Assessment Comments", Property = "Comments"}; } }
        public PropertyMetadata SitePositionMeso { get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Site Position Meso", Property = "SitePositionMeso", LookupSource = "SitePositionMeso"}; } }
        public PropertyMetadata SlopePercent { get { return new PropertyMetadata {IsNullable = true, MaxLen = 3, Name = "Slope Percent", Property = "SlopePercent", NumericType = Numeric.IntegerZeroOrMore}; } }
        public PropertyMetadata StandingWaterPercent { get { return new PropertyMetadata {IsNullable = true, MaxLen = 3, Name = "Standing Water Percent", Property = "StandingWaterPercent", NumericType = Numeric.IntegerZeroOrMore}; } }
        public PropertyMetadata SurfaceShape { get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Surface Shape", Property = "SurfaceShape", LookupSource = "SurfaceShape"}; } }
    }
}
