 /*
  * Describes plot measurement properties in three groups: measurement fields, succession
  * interpretation fields, and site feature assessment fields forwarded from a
  * SiteFeatureAssessmentMetadata built once per instance. Each own property builds a fresh
  * PropertyMetadata on every read, so a caller may change the result without affecting other
  * callers. Comments comes from the base class under the display name "Comments". Each own entry
  * with a LookupSource also gets the Upper character flag from PropertyMetadata's setters.
  */
 using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Ecology;

namespace SYDAFEN.Common.Domain.Metadata.Site {
    
    public class PlotMeasurementMetadata : CommentedClassMetadata<PlotMeasurement> {
        /// <summary>
        /// Created in the constructor and never replaced, so every forwarded property reads the
        /// same SiteFeatureAssessmentMetadata instance for the life of this object.
        /// </summary>
        private readonly SiteFeatureAssessmentMetadata _sfaMetadata;

        //--- Constructors ---------------------------------------------------

        public PlotMeasurementMetadata()
            : base("Plot Measurement") {
            _sfaMetadata = new SiteFeatureAssessmentMetadata();
        }

        //--- Properties -----------------------------------------------------

        public PropertyMetadata MeasurementStatus
       => new PropertyMetadata { DefaultValue = "NOC", LookupSource = "MeasurementStatus", MaxLen = 10, Name = "Measurement Status", Property = nameof(PlotMeasurement.MeasurementStatus) };

        /// <summary>
        /// Like MeasurementStatus above, this pairs a default value with a lookup source. MaxLen 1
        /// means the default "M" fills the whole allowed length, and HasDefaultValue is true for
        /// both entries because DefaultValue is non-null.
        /// </summary>
        public PropertyMetadata GroundCallMeasure
       => new PropertyMetadata { DefaultValue = "M", LookupSource = "GroundCallMeasure", MaxLen = 1, Name = "Ground Call Measure", Property = nameof(PlotMeasurement.GroundCallMeasure) };

        /// <summary>
        /// Only names are set, so the date is non-nullable by the PropertyMetadata default and has
        /// no length limit or numeric kind.
        /// </summary>
        public PropertyMetadata MeasurementDate
       => new PropertyMetadata { Name = "Measurement Date", Property = nameof(PlotMeasurement.MeasurementDate) };

        /// <summary>
        /// Free text limited to 10 characters; with no lookup source, CharType stays null and no
        /// Upper flag is added.
        /// </summary>
        public PropertyMetadata PartialPlotReason
       => new PropertyMetadata { MaxLen = 10, Name = "Partial Plot Reason", Property = nameof(PlotMeasurement.PartialPlotReason) };

        /// <summary>
        /// Only the numeric kind FloatingPoint is given; Maximum and Minimum stay null, so no range
        /// is stated here.
        /// </summary>
        public PropertyMetadata PlotRadius
       => new PropertyMetadata { Name = "Plot Radius", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.FloatingPoint, Property = nameof(PlotMeasurement.PlotRadius) };

        /// <summary>
        /// Name reads "Plot Size" while Property is "PlotSegment", so the two strings differ.
        /// </summary>
        public PropertyMetadata PlotSegment
       => new PropertyMetadata { LookupSource = "PlotSegment", MaxLen = 10, Name = "Plot Size", Property = nameof(PlotMeasurement.PlotSegment) };



        /// <summary>
        /// From here, the Property strings come from nameof on SuccessionInterpretation members,
        /// which yields only the member name, such as "CanopyGaps". Each entry in this group is
        /// nullable with MaxLen 10, except the comments entry below.
        /// </summary>
        public PropertyMetadata CanopyGaps
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Canopy Gaps", Property = nameof(SuccessionInterpretation.CanopyGaps), LookupSource = "CanopyGaps" };

        /// <summary>
        /// CurrentSpp1, CurrentSpp2, PreviousSpp1 and PreviousSpp2 all read the same "TreeSpecies"
        /// lookup source.
        /// </summary>
        public PropertyMetadata CurrentSpp1
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Current Spp1", Property = nameof(SuccessionInterpretation.CurrentSpp1), LookupSource = "TreeSpecies" };

        public PropertyMetadata CurrentSpp2
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Current Spp2", Property = nameof(SuccessionInterpretation.CurrentSpp2), LookupSource = "TreeSpecies" };

        public PropertyMetadata OldGrowthForest
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Growth Forest", Property = nameof(SuccessionInterpretation.OldGrowthForest), LookupSource = "OldGrowthForest" };

        /// <summary>
        /// The four old-tree counts and PercentLivingOldTrees are Integral numbers with no lookup
        /// source, so no character flag is set; MaxLen 10 still applies to them.
        /// </summary>
        public PropertyMetadata OldTreeDead
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Tree Dead", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral, Property = nameof(SuccessionInterpretation.OldTreeDead) };

        public PropertyMetadata OldTreeFallen
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Tree Fallen", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral, Property = nameof(SuccessionInterpretation.OldTreeFallen) };

        public PropertyMetadata OldTreeLive
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Tree Live", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral, Property = nameof(SuccessionInterpretation.OldTreeLive) };

        public PropertyMetadata OldTreeStumps
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Tree Stumps", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral, Property = nameof(SuccessionInterpretation.OldTreeStumps) };

        public PropertyMetadata PercentLivingOldTrees
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Percent Living Old Trees", NumericType = SYDAFEN.Common.Utility.Numerics.Numeric.Integral, Property = nameof(SuccessionInterpretation.PercentLivingOldTrees) };

        public PropertyMetadata PreviousSpp1
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Previous Spp1", Property = nameof(SuccessionInterpretation.PreviousSpp1), LookupSource = "TreeSpecies" };

        public PropertyMetadata PreviousSpp2
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Previous Spp2", Property = nameof(SuccessionInterpretation.PreviousSpp2), LookupSource = "TreeSpecies" };

        /// <summary>
        /// No Name is given, so the Name getter falls back to Property and returns "Snags".
        /// </summary>
        public PropertyMetadata Snags
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Property = nameof(SuccessionInterpretation.Snags), LookupSource = "Snags" };

        /// <summary>
        /// The lookup source key "SnagsCwdRating" differs from the property name, so lookups use
        /// that key rather than the property name.
        /// </summary>
        public PropertyMetadata SnagsCoarseWoodyDebrisRating
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Snags Coarse Woody Debris Rating", Property = nameof(SuccessionInterpretation.SnagsCoarseWoodyDebrisRating), LookupSource = "SnagsCwdRating" };

        public PropertyMetadata StructuralStages
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Structural Stages", Property = nameof(SuccessionInterpretation.StructuralStages), LookupSource = "StructuralStages" };

        /// <summary>
        /// Property resolves to "Comments", the same string the inherited Comments metadata uses.
        /// This entry differs from it in its display name, in being nullable, and in the inherited
        /// one carrying the constructor's null filter.
        /// </summary>
        public PropertyMetadata SuccessionComments
             => new PropertyMetadata { IsNullable = true, MaxLen = 4000, Name = "Succession Comments", Property = nameof(PlotMeasurement.Comments) };

        /// <summary>
        /// The four disturbance entries share the "Disturbance" lookup source and differ only in
        /// Name and Property.
        /// </summary>
        public PropertyMetadata SuccessionInterpretationDisturbance1
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance1", Property = nameof(SuccessionInterpretation.SuccessionInterpretationDisturbance1), LookupSource = "Disturbance" };

        public PropertyMetadata SuccessionInterpretationDisturbance2
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance2", Property = nameof(SuccessionInterpretation.SuccessionInterpretationDisturbance2), LookupSource = "Disturbance" };

        public PropertyMetadata SuccessionInterpretationDisturbance3
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance3", Property = nameof(SuccessionInterpretation.SuccessionInterpretationDisturbance3), LookupSource = "Disturbance" };

        public PropertyMetadata SuccessionInterpretationDisturbance4
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance4", Property = nameof(SuccessionInterpretation.SuccessionInterpretationDisturbance4), LookupSource = "Disturbance" };

        /// <summary>
        /// This entry is lookup-backed like the ones around it, so reading CharType on the result
        /// gives Upper.
        /// </summary>
        public PropertyMetadata SuccessionalStability
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Successional Stability", Property = nameof(SuccessionInterpretation.SuccessionalStability), LookupSource = "SuccessionalStability" };

        public PropertyMetadata TreeAge
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Tree Age", Property = nameof(SuccessionInterpretation.TreeAge), LookupSource = "TreeAge" };

        public PropertyMetadata TreeHarvesting
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Tree Harvesting", Property = nameof(SuccessionInterpretation.TreeHarvesting), LookupSource = "TreeHarvesting" };

        public PropertyMetadata TreeSize
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Tree Size", Property = nameof(SuccessionInterpretation.TreeSize), LookupSource = "TreeSize" };

        public PropertyMetadata VerticalStructure
            => new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Vertical Structure", Property = nameof(SuccessionInterpretation.VerticalStructure), LookupSource = "VerticalStructure" };



        /// <summary>
        /// From here on, each property forwards to _sfaMetadata, so its settings are whatever
        /// SiteFeatureAssessmentMetadata returns; nothing here alters them.
        /// </summary>
        public PropertyMetadata AspectBearing => _sfaMetadata.AspectBearing;

        public PropertyMetadata AspectIsLevel => _sfaMetadata.AspectIsLevel;

        public PropertyMetadata BedrockSubstratePercent => _sfaMetadata.BedrockSubstratePercent;

        public PropertyMetadata Elevation => _sfaMetadata.Elevation;

        public PropertyMetadata FloodHazard => _sfaMetadata.FloodHazard;

        public PropertyMetadata FlowingWaterPercent => _sfaMetadata.FlowingWaterPercent;

        public PropertyMetadata HasBetweenPlotGullies => _sfaMetadata.HasBetweenPlotGullies;

        public PropertyMetadata HasGulliesOnIntegratedPlot => _sfaMetadata.HasGulliesOnIntegratedPlot;

        public PropertyMetadata HasSlopeFailureBetweenPlots => _sfaMetadata.HasSlopeFailureBetweenPlots;

        public PropertyMetadata HasSlopeFailureOnIntegratedPlot => _sfaMetadata.HasSlopeFailureOnIntegratedPlot;

        public PropertyMetadata MeasurementLocation => _sfaMetadata.MeasurementLocation;

        public PropertyMetadata Microtopography => _sfaMetadata.Microtopography;

        public PropertyMetadata RockFragmentSubstratePercent => _sfaMetadata.RockFragmentSubstratePercent;

        public PropertyMetadata SitePositionMeso => _sfaMetadata.SitePositionMeso;

        public PropertyMetadata SlopePercent => _sfaMetadata.SlopePercent;

        public PropertyMetadata StandingWaterPercent => _sfaMetadata.StandingWaterPercent;

        public PropertyMetadata SurfaceShape => _sfaMetadata.SurfaceShape;
    }
}
