/*
 * Lists the metadata for the SuccessionInterpretation record, titled "Succession Interpretation".
 * Every field is nullable and, apart from the free-text comments, limited to ten characters. Most
 * fields are codes drawn from lookup sources, while the old-tree counts and percent are integral
 * numbers with no lookup. Several lookup sources are shared: TreeSpecies serves four species
 * fields and Disturbance serves four disturbance fields. Each getter builds a new PropertyMetadata
 * on every read.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SuccessionInterpretationMetadata : CommentedClassMetadata<SuccessionInterpretation>
    {
        public SuccessionInterpretationMetadata() : base("Succession Interpretation")
        {}

        public PropertyMetadata CanopyGaps
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Canopy Gaps", Property = "CanopyGaps", LookupSource = "CanopyGaps" }; }
        }

        public PropertyMetadata CurrentSpp1
        {
            // Current and previous species each come in two slots, and all four slots are checked
            // against the same TreeSpecies lookup. A code valid in one slot is therefore valid in
            // every other.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Current Spp1", Property = "CurrentSpp1", LookupSource = "TreeSpecies" }; }
        }

        public PropertyMetadata CurrentSpp2
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Current Spp2", Property = "CurrentSpp2", LookupSource = "TreeSpecies" }; }
        }

        public PropertyMetadata OldGrowthForest
        {
            // Several fields here reuse their own name as the lookup source, but they are separate
            // strings, so renaming a property does not rename its lookup.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Growth Forest", Property = "OldGrowthForest", LookupSource = "OldGrowthForest" }; }
        }

        public PropertyMetadata OldTreeDead
        {
            // The four old-tree counts (dead, fallen, live and stumps) are integral but set no
            // Minimum or Maximum, so only MaxLen 10 bounds them here.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Tree Dead", NumericType = Numeric.Integral, Property = "OldTreeDead" }; }
        }

        public PropertyMetadata OldTreeFallen
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Tree Fallen", NumericType = Numeric.Integral, Property = "OldTreeFallen" }; }
        }

        public PropertyMetadata OldTreeLive
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Tree Live", NumericType = Numeric.Integral, Property = "OldTreeLive" }; }
        }

        public PropertyMetadata OldTreeStumps
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Old Tree Stumps", NumericType = Numeric.Integral, Property = "OldTreeStumps" }; }
        }

        public PropertyMetadata PercentLivingOldTrees
        {
            // Integral like the counts and likewise without a Minimum or Maximum. Unlike
            // TreatmentPercent in the treatment metadata, no 0 to 100 range is set here.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Percent Living Old Trees", NumericType = Numeric.Integral, Property = "PercentLivingOldTrees" }; }
        }

        public PropertyMetadata PreviousSpp1
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Previous Spp1", Property = "PreviousSpp1", LookupSource = "TreeSpecies" }; }
        }

        public PropertyMetadata PreviousSpp2
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Previous Spp2", Property = "PreviousSpp2", LookupSource = "TreeSpecies" }; }
        }

        public PropertyMetadata Snags
        {
            // Snags and SnagsCoarseWoodyDebrisRating use separate lookups, Snags and
            // SnagsCwdRating, so their codes are validated independently.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Snags", Property = "Snags", LookupSource = "Snags" }; }
        }

        public PropertyMetadata SnagsCoarseWoodyDebrisRating
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Snags Coarse Woody Debris Rating", Property = "SnagsCoarseWoodyDebrisRating", LookupSource = "SnagsCwdRating" }; }
        }

        public PropertyMetadata StructuralStages
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Structural Stages", Property = "StructuralStages", LookupSource = "StructuralStages" }; }
        }

        public PropertyMetadata SuccessionComments
        {
            // The one field with MaxLen 4000 rather than 10. It maps to Property "Comments", not
            // to the member name SuccessionComments.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 4000, Name = "Succession Comments", Property = "Comments" }; }
        }

        public PropertyMetadata SuccessionInterpretationDisturbance1
        {
            // The four disturbance slots share the Disturbance lookup and differ only in the
            // trailing number of their Name and Property.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance1", Property = "SuccessionInterpretationDisturbance1", LookupSource = "Disturbance" }; }
        }

        public PropertyMetadata SuccessionInterpretationDisturbance2
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance2", Property = "SuccessionInterpretationDisturbance2", LookupSource = "Disturbance" }; }
        }

        public PropertyMetadata SuccessionInterpretationDisturbance3
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance3", Property = "SuccessionInterpretationDisturbance3", LookupSource = "Disturbance" }; }
        }

        public PropertyMetadata SuccessionInterpretationDisturbance4
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Succession Interpretation Disturbance4", Property = "SuccessionInterpretationDisturbance4", LookupSource = "Disturbance" }; }
        }

        public PropertyMetadata SuccessionalStability
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Successional Stability", Property = "SuccessionalStability", LookupSource = "SuccessionalStability" }; }
        }

        public PropertyMetadata TreeAge
        {
            // TreeAge, TreeHarvesting and TreeSize each take codes from a lookup of the same name,
            // up to ten characters.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Tree Age", Property = "TreeAge", LookupSource = "TreeAge" }; }
        }

        public PropertyMetadata TreeHarvesting
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Tree Harvesting", Property = "TreeHarvesting", LookupSource = "TreeHarvesting" }; }
        }

        public PropertyMetadata TreeSize
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Tree Size", Property = "TreeSize", LookupSource = "TreeSize" }; }
        }

        public PropertyMetadata VerticalStructure
        {
            // Like every field in this class it has IsNullable set, so it may be null.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 10, Name = "Vertical Structure", Property = "VerticalStructure", LookupSource = "VerticalStructure" }; }
        }
    }
}
