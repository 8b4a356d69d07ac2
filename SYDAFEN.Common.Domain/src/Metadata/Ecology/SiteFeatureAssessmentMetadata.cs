/*
 * Describes the site feature assessment fields, under the label "SiteFeatureAssessment", as
 * PropertyMetadata built anew on each property read. The fields fall into three groups: nullable
 * integral measurements limited only by length; nullable coded fields of up to ten characters,
 * each with a lookup list named like the property; and one-character Yes/No flags that leave
 * IsNullable unset. A free-text comments field completes the set.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SiteFeatureAssessmentMetadata : CommentedClassMetadata<SiteFeatureAssessment>
    {
        #region Constructors

        public SiteFeatureAssessmentMetadata() : base("SiteFeatureAssessment")
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Bearing as a nullable whole number of up to three characters. No Minimum or Maximum is
        /// set, so only the three-character length limits it here.
        /// </summary>
        public PropertyMetadata AspectBearing
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 3,
                               Name = "Aspect Bearing",
                               Property = "AspectBearing",
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// Nullable one-character value with no lookup source, character type or numeric type,
        /// unlike the Yes/No flags further down.
        /// </summary>
        public PropertyMetadata AspectIsLevel
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 1,
                               Name = "Aspect Is Level",
                               Property = "AspectIsLevel"
                           };
            }
        }

        /// <summary>
        /// Nullable integral percent. Three characters leave room for "100", and no range is
        /// declared.
        /// </summary>
        public PropertyMetadata BedrockSubstratePercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 3,
                               Name = "Bedrock Substrate Percent",
                               Property = "BedrockSubstratePercent",
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// Nullable integral elevation of up to ten characters. No unit or range is stated here.
        /// </summary>
        public PropertyMetadata Elevation
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 10,
                               Name = "Elevation",
                               Property = "Elevation",
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// Nullable code of up to ten characters from the "FloodHazard" lookup. The same pattern
        /// repeats for MeasurementLocation, Microtopography, SitePositionMeso and SurfaceShape.
        /// </summary>
        public PropertyMetadata FloodHazard
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 10,
                               Name = "Flood Hazard",
                               Property = "FloodHazard",
                               LookupSource = "FloodHazard"
                           };
            }
        }

        /// <summary>
        /// Same shape as the other percent fields: nullable, integral and three characters wide,
        /// with no declared bounds.
        /// </summary>
        public PropertyMetadata FlowingWaterPercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 3,
                               Name = "Flowing Water Percent",
                               Property = "FlowingWaterPercent",
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// One-character value from the "YesNo" lookup. IsNullable is not set, in contrast to the
        /// measured fields.
        /// </summary>
        public PropertyMetadata HasBetweenPlotGullies
        {
            get
            {
                return new PropertyMetadata
                           {
                               LookupSource = "YesNo",
                               MaxLen = 1,
                               Name = "Has Between Plot Gullies",
                               Property = "HasBetweenPlotGullies"
                           };
            }
        }

        /// <summary>
        /// Yes/No flag for gullies on the integrated plot, the counterpart of
        /// HasBetweenPlotGullies, with the same length and lookup.
        /// </summary>
        public PropertyMetadata HasGulliesOnIntegratedPlot
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 1,
                               Name = "Has Gullies On Integrated Plot",
                               Property = "HasGulliesOnIntegratedPlot",
                               LookupSource = "YesNo"
                           };
            }
        }

        /// <summary>
        /// Yes/No flag for slope failure between plots. The explicit empty parentheses make no
        /// difference to the object that is built.
        /// </summary>
        public PropertyMetadata HasSlopeFailureBetweenPlots
        {
            get
            {
                return new PropertyMetadata()
                           {
                               MaxLen = 1,
                               Name = "Has Slope Failure Between Plots",
                               Property = "HasSlopeFailureBetweenPlots",
                               LookupSource = "YesNo"
                           };
            }
        }

        /// <summary>
        /// Counterpart of HasSlopeFailureBetweenPlots for the integrated plot, built the same way.
        /// </summary>
        public PropertyMetadata HasSlopeFailureOnIntegratedPlot
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 1,
                               Name = "Has Slope Failure On Integrated Plot",
                               Property = "HasSlopeFailureOnIntegratedPlot",
                               LookupSource = "YesNo"
                           };
            }
        }

        /// <summary>
        /// Nullable location code of up to ten characters from the "MeasurementLocation" lookup.
        /// </summary>
        public PropertyMetadata MeasurementLocation
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 10,
                               Name = "Measurement Location",
                               Property = "MeasurementLocation",
                               LookupSource = "MeasurementLocation"
                           };
            }
        }

        /// <summary>
        /// Nullable microtopography code of up to ten characters from the lookup of the same name.
        /// </summary>
        public PropertyMetadata Microtopography
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 10,
                               Name = "Microtopography",
                               Property = "Microtopography",
                               LookupSource = "Microtopography"
                           };
            }
        }

        /// <summary>
        /// Nullable integral percent of rock fragments, three characters wide with no declared
        /// range. It is kept separate from BedrockSubstratePercent.
        /// </summary>
        public PropertyMetadata RockFragmentSubstratePercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 3,
                               Name = "Rock Fragment Substrate Percent",
                               Property = "RockFragmentSubstratePercent",
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// Exposed as SiteFeatureComments, but its Property value is "Comments" rather than the
        /// name of this C# property. It allows up to 4000 characters and may be null.
        /// </summary>
        public PropertyMetadata SiteFeatureComments
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 4000,
                               Name = "Site Feature Assessment Comments",
                               Property = "Comments"
                           };
            }
        }

        /// <summary>
        /// Nullable site position code of up to ten characters from the "SitePositionMeso" lookup.
        /// </summary>
        public PropertyMetadata SitePositionMeso
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 10,
                               Name = "Site Position Meso",
                               Property = "SitePositionMeso",
                               LookupSource = "SitePositionMeso"
                           };
            }
        }

        /// <summary>
        /// Nullable integral slope, three characters wide, so the largest value that fits the
        /// length is 999. No range is declared.
        /// </summary>
        public PropertyMetadata SlopePercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 3,
                               Name = "Slope Percent",
                               Property = "SlopePercent",
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// Nullable integral percent of standing water, declared like FlowingWaterPercent.
        /// </summary>
        public PropertyMetadata StandingWaterPercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 3,
                               Name = "Standing Water Percent",
                               Property = "StandingWaterPercent",
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// Nullable surface shape code of at most ten characters from the "SurfaceShape" lookup; it
        /// is the last of the lookup-backed fields.
        /// </summary>
        public PropertyMetadata SurfaceShape
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 10,
                               Name = "Surface Shape",
                               Property = "SurfaceShape",
                               LookupSource = "SurfaceShape"
                           };
            }
        }

        #endregion
    }
}
