/*
 * Declares the entry rules for each PlotMeasurement field on top of CommentedClassMetadata, under
 * the title Plot Measurement. Each property declared directly here builds a new PropertyMetadata
 * on every read, setting its label, length, lookup list, numeric kind, default or nullability. The
 * site feature fields are not defined here. The constructor creates one
 * SiteFeatureAssessmentMetadata, and the later getters return that object's properties of the same
 * name. Those rules must therefore be changed in that class, and whatever it returns is what this
 * class returns.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Site
{
  public class PlotMeasurementMetadata : CommentedClassMetadata<PlotMeasurement>
  {
    /// <summary>
    /// This instance is read by every site feature getter below. It is readonly, so it can be
    /// assigned only in the constructor.
    /// </summary>
    private readonly SYDAFEN.Common.Domain.Metadata.Ecology.SiteFeatureAssessmentMetadata _sfaMetadata;

    public PlotMeasurementMetadata()
      : base("Plot Measurement")
    {
      // Assigned once per PlotMeasurementMetadata instance, and reused for the lifetime of this
      // object by all forwarding getters.
      _sfaMetadata = new SYDAFEN.Common.Domain.Metadata.Ecology.SiteFeatureAssessmentMetadata();
    }

    public PropertyMetadata MeasurementStatus
    {
      get
      {
        // The default NOC is three characters, which fits within MaxLen 10. Unlike the succession
        // fields below, IsNullable is left unset.
        return new PropertyMetadata
                 {
                   DefaultValue = "NOC",
                   LookupSource = "MeasurementStatus",
                   MaxLen = 10,
                   Name = "Measurement Status",
                   Property = "MeasurementStatus"
                 };
      }
    }

    public PropertyMetadata GroundCallMeasure
    {
      get
      {
        // The one-character default M fits exactly within MaxLen 1.
        return new PropertyMetadata
                 {
                   DefaultValue = "M",
                   LookupSource = "GroundCallMeasure",
                   MaxLen = 1,
                   Name = "Ground Call Measure",
                   Property = "GroundCallMeasure"
                 };
      }
    }

    /// <summary>
    /// Gets the measurement date.
    /// </summary>
    /// <value>The measurement date.</value>
    public PropertyMetadata MeasurementDate
    {
      // Only a label and the property binding are set here; no MaxLen, NumericType or nullability
      // is given for the date.
      get { return new PropertyMetadata {Name = "Measurement Date", Property = "MeasurementDate"}; }
    }

    public PropertyMetadata PartialPlotReason
    {
      // Free text of up to 10 characters with no lookup list, unlike PlotSegment.
      get { return new PropertyMetadata {MaxLen = 10, Name = "Partial Plot Reason", Property = "PartialPlotReason"}; }
    }

    public PropertyMetadata PlotRadius
    {
      // A double with no range, length or nullability set.
      get { return new PropertyMetadata {Name = "Plot Radius", NumericType = Numeric.Double, Property = "PlotRadius"}; }
    }

    public PropertyMetadata PlotSegment
    {
      // The label reads Plot Size while the bound member is PlotSegment; Name and Property are set
      // independently.
      get { return new PropertyMetadata {LookupSource = "PlotSegment", MaxLen = 10, Name = "Plot Size", Property = "PlotSegment"}; }
    }

    public PropertyMetadata CanopyGaps
    {
      // From here through VerticalStructure, every field is nullable. All of them have MaxLen 10
      // except SuccessionComments. Most take a lookup list, while the old tree values use decimal
      // numbers instead.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Canopy Gaps", Property = "CanopyGaps", LookupSource = "CanopyGaps"}; }
    }

    public PropertyMetadata CurrentSpp1
    {
      // CurrentSpp1, CurrentSpp2, PreviousSpp1 and PreviousSpp2 all draw on the same TreeSpecies
      // lookup.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Current Spp1", Property = "CurrentSpp1", LookupSource = "TreeSpecies"}; }
    }

    public PropertyMetadata CurrentSpp2
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Current Spp2", Property = "CurrentSpp2", LookupSource = "TreeSpecies"}; }
    }

    public PropertyMetadata OldGrowthForest
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Old Growth Forest", Property = "OldGrowthForest", LookupSource = "OldGrowthForest"}; }
    }

    public PropertyMetadata OldTreeDead
    {
      // The four old tree counts and PercentLivingOldTrees are decimal, and MaxLen 10 is their
      // only limit. No Minimum or Maximum is set on any of them.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Old Tree Dead", NumericType = Numeric.Decimal, Property = "OldTreeDead"}; }
    }

    public PropertyMetadata OldTreeFallen
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Old Tree Fallen", NumericType = Numeric.Decimal, Property = "OldTreeFallen"}; }
    }

    public PropertyMetadata OldTreeLive
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Old Tree Live", NumericType = Numeric.Decimal, Property = "OldTreeLive"}; }
    }

    public PropertyMetadata OldTreeStumps
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Old Tree Stumps", NumericType = Numeric.Decimal, Property = "OldTreeStumps"}; }
    }

    public PropertyMetadata PercentLivingOldTrees
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Percent Living Old Trees", NumericType = Numeric.Decimal, Property = "PercentLivingOldTrees"}; }
    }

    public PropertyMetadata PreviousSpp1
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Previous Spp1", Property = "PreviousSpp1", LookupSource = "TreeSpecies"}; }
    }

    public PropertyMetadata PreviousSpp2
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Previous Spp2", Property = "PreviousSpp2", LookupSource = "TreeSpecies"}; }
    }

    public PropertyMetadata Snags
    {
      // Snags is the only property declared in this class that sets no Name.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Property = "Snags", LookupSource = "Snags"}; }
    }

    public PropertyMetadata SnagsCoarseWoodyDebrisRating
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Snags Coarse Woody Debris Rating", Property = "SnagsCoarseWoodyDebrisRating", LookupSource = "SnagsCwdRating"}; }
    }

    public PropertyMetadata StructuralStages
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Structural Stages", Property = "StructuralStages", LookupSource = "StructuralStages"}; }
    }

    public PropertyMetadata SuccessionComments
    {
      // Labelled Succession Comments but bound to the Comments member. Its MaxLen of 4000 makes it
      // the only long text field in this group.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 4000, Name = "Succession Comments", Property = "Comments"}; }
    }

    public PropertyMetadata SuccessionInterpretationDisturbance1
    {
      // The four disturbance slots share the Disturbance lookup, and each binds to its own
      // numbered member.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance1", Property = "SuccessionInterpretationDisturbance1", LookupSource = "Disturbance"}; }
    }

    public PropertyMetadata SuccessionInterpretationDisturbance2
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance2", Property = "SuccessionInterpretationDisturbance2", LookupSource = "Disturbance"}; }
    }

    public PropertyMetadata SuccessionInterpretationDisturbance3
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance3", Property = "SuccessionInterpretationDisturbance3", LookupSource = "Disturbance"}; }
    }

    public PropertyMetadata SuccessionInterpretationDisturbance4
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance4", Property = "SuccessionInterpretationDisturbance4", LookupSource = "Disturbance"}; }
    }

    public PropertyMetadata SuccessionalStability
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Successional Stability", Property = "SuccessionalStability", LookupSource = "SuccessionalStability"}; }
    }

    public PropertyMetadata TreeAge
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Tree Age", Property = "TreeAge", LookupSource = "TreeAge"}; }
    }

    public PropertyMetadata TreeHarvesting
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Tree Harvesting", Property = "TreeHarvesting", LookupSource = "TreeHarvesting"}; }
    }

    public PropertyMetadata TreeSize
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Tree Size", Property = "TreeSize", LookupSource = "TreeSize"}; }
    }

    public PropertyMetadata VerticalStructure
    {
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 10, Name = "Vertical Structure", Property = "VerticalStructure", LookupSource = "VerticalStructure"}; }
    }

    public PropertyMetadata AspectBearing
    {
      // From here to the end, each getter forwards to _sfaMetadata and returns whatever
      // SiteFeatureAssessmentMetadata yields for the same name. A change to one of these rules is
      // made in that class and appears here unchanged.
      get { return _sfaMetadata.AspectBearing; }
    }

    public PropertyMetadata AspectIsLevel
    {
      get { return _sfaMetadata.AspectIsLevel; }
    }

    public PropertyMetadata BedrockSubstratePercent
    {
      get { return _sfaMetadata.BedrockSubstratePercent; }
    }

    public PropertyMetadata Elevation
    {
      get { return _sfaMetadata.Elevation; }
    }

    public PropertyMetadata FloodHazard
    {
      get { return _sfaMetadata.FloodHazard; }
    }

    public PropertyMetadata FlowingWaterPercent
    {
      get { return _sfaMetadata.FlowingWaterPercent; }
    }

    public PropertyMetadata HasBetweenPlotGullies
    {
      get { return _sfaMetadata.HasBetweenPlotGullies; }
    }

    public PropertyMetadata HasGulliesOnIntegratedPlot
    {
      get { return _sfaMetadata.HasGulliesOnIntegratedPlot; }
    }

    public PropertyMetadata HasSlopeFailureBetweenPlots
    {
      get { return _sfaMetadata.HasSlopeFailureBetweenPlots; }
    }

    public PropertyMetadata HasSlopeFailureOnIntegratedPlot
    {
      get { return _sfaMetadata.HasSlopeFailureOnIntegratedPlot; }
    }

    public PropertyMetadata MeasurementLocation
    {
      // MeasurementLocation is forwarded just like the slope and aspect fields; none of its
      // settings are set in this class.
      get { return _sfaMetadata.MeasurementLocation; }
    }

    public PropertyMetadata Microtopography
    {
      get { return _sfaMetadata.Microtopography; }
    }

    public PropertyMetadata RockFragmentSubstratePercent
    {
      get { return _sfaMetadata.RockFragmentSubstratePercent; }
    }

    public PropertyMetadata SitePositionMeso
    {
      get { return _sfaMetadata.SitePositionMeso; }
    }

    public PropertyMetadata SlopePercent
    {
      get { return _sfaMetadata.SlopePercent; }
    }

    public PropertyMetadata StandingWaterPercent
    {
      get { return _sfaMetadata.StandingWaterPercent; }
    }

    public PropertyMetadata SurfaceShape
    {
      // SurfaceShape is the last forwarded field. Adding another site feature here needs a
      // property of the same name on SiteFeatureAssessmentMetadata, or the getter will not
      // compile.
      get { return _sfaMetadata.SurfaceShape; }
    }
  }
}
