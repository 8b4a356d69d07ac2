/*
 * Describes each SuccessionInterpretation field for the metadata layer, passing "Succession
 * Interpretation" to the base. Each getter builds a new PropertyMetadata on every read, so
 * changing a returned object changes nothing held here. Every entry is nullable, and all but the
 * comments entry have MaxLen 10. Coded fields name a LookupSource table, while the four OldTree
 * fields and PercentLivingOldTrees carry NumericType Decimal and no lookup.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SuccessionInterpretationMetadata : CommentedClassMetadata<SuccessionInterpretation>
    {
        public SuccessionInterpretationMetadata()
            : base("Succession Interpretation")
        {
        }

        /// <summary>
        /// Canopy Gaps is an optional code whose lookup name matches its property name, as most
        /// coded entries here do.
        /// </summary>
        public PropertyMetadata CanopyGaps
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Canopy Gaps",
                    Property = "CanopyGaps",
                    LookupSource = "CanopyGaps"
                };
            }
        }

        /// <summary>
        /// CurrentSpp1, CurrentSpp2, PreviousSpp1 and PreviousSpp2 all use the TreeSpecies table,
        /// so all four accept the same species codes.
        /// </summary>
        public PropertyMetadata CurrentSpp1
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Current Spp1",
                    Property = "CurrentSpp1",
                    LookupSource = "TreeSpecies"
                };
            }
        }

        /// <summary>
        /// Same lookup and limits as CurrentSpp1; only Name and Property differ.
        /// </summary>
        public PropertyMetadata CurrentSpp2
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Current Spp2",
                    Property = "CurrentSpp2",
                    LookupSource = "TreeSpecies"
                };
            }
        }

        /// <summary>
        /// Optional code from the OldGrowthForest table; the table, property and display name
        /// differ only in spacing.
        /// </summary>
        public PropertyMetadata OldGrowthForest
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Old Growth Forest",
                    Property = "OldGrowthForest",
                    LookupSource = "OldGrowthForest"
                };
            }
        }

        /// <summary>
        /// First of four OldTree entries, each Decimal with MaxLen 10 and no LookupSource.
        /// </summary>
        public PropertyMetadata OldTreeDead
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Old Tree Dead",
                    NumericType = Numeric.Decimal,
                    Property = "OldTreeDead"
                };
            }
        }

        /// <summary>
        /// Same settings as OldTreeDead; only Name and Property differ.
        /// </summary>
        public PropertyMetadata OldTreeFallen
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Old Tree Fallen",
                    NumericType = Numeric.Decimal,
                    Property = "OldTreeFallen"
                };
            }
        }

        /// <summary>
        /// Same settings as the other OldTree entries, for live trees.
        /// </summary>
        public PropertyMetadata OldTreeLive
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Old Tree Live",
                    NumericType = Numeric.Decimal,
                    Property = "OldTreeLive"
                };
            }
        }

        /// <summary>
        /// Last of the OldTree group, identical in settings to the other three.
        /// </summary>
        public PropertyMetadata OldTreeStumps
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Old Tree Stumps",
                    NumericType = Numeric.Decimal,
                    Property = "OldTreeStumps"
                };
            }
        }

        /// <summary>
        /// MaxLen 10 is the only limit set here; no range such as 0 to 100 is declared for this
        /// percentage.
        /// </summary>
        public PropertyMetadata PercentLivingOldTrees
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Percent Living Old Trees",
                    NumericType = Numeric.Decimal,
                    Property = "PercentLivingOldTrees"
                };
            }
        }

        /// <summary>
        /// Uses the same TreeSpecies lookup as the current species entries.
        /// </summary>
        public PropertyMetadata PreviousSpp1
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Previous Spp1",
                    Property = "PreviousSpp1",
                    LookupSource = "TreeSpecies"
                };
            }
        }

        /// <summary>
        /// Second previous species, with the same settings as PreviousSpp1.
        /// </summary>
        public PropertyMetadata PreviousSpp2
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Previous Spp2",
                    Property = "PreviousSpp2",
                    LookupSource = "TreeSpecies"
                };
            }
        }

        /// <summary>
        /// Snags has its own Snags table, separate from the SnagsCwdRating table used by the rating
        /// entry below.
        /// </summary>
        public PropertyMetadata Snags
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Snags",
                    Property = "Snags",
                    LookupSource = "Snags"
                };
            }
        }

        /// <summary>
        /// The lookup name SnagsCwdRating is shortened and does not match the property name, so
        /// renaming the table or the property means keeping this string in step.
        /// </summary>
        public PropertyMetadata SnagsCoarseWoodyDebrisRating
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Snags Coarse Woody Debris Rating",
                    Property = "SnagsCoarseWoodyDebrisRating",
                    LookupSource = "SnagsCwdRating"
                    
                };
            }
        }

          
        /// <summary>
        /// Lookup, property and display name all come from the same StructuralStages term.
        /// </summary>
        public PropertyMetadata StructuralStages
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Structural Stages",
                    Property = "StructuralStages",
                    LookupSource = "StructuralStages"
                };
            }
        }

        /// <summary>
        /// The member is named SuccessionComments, but Property points to the inherited Comments
        /// field; its MaxLen of 4000 is the only limit above 10 in this class.
        /// </summary>
        public PropertyMetadata SuccessionComments
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 4000,
                    Name = "Succession Comments",
                    Property = "Comments"
                };
            }
        }

        /// <summary>
        /// Four disturbance slots share the Disturbance table, and each is optional, so any subset
        /// of them can be filled.
        /// </summary>
        public PropertyMetadata SuccessionInterpretationDisturbance1
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Succession Interpretation Disturbance1",
                    Property = "SuccessionInterpretationDisturbance1",
                    LookupSource = "Disturbance"
                };
            }
        }

        /// <summary>
        /// Same as Disturbance1 apart from the slot number in Name and Property.
        /// </summary>
        public PropertyMetadata SuccessionInterpretationDisturbance2
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Succession Interpretation Disturbance2",
                    Property = "SuccessionInterpretationDisturbance2",
                    LookupSource = "Disturbance"
                };
            }
        }

        /// <summary>
        /// Third disturbance slot, with the same Disturbance lookup and limits.
        /// </summary>
        public PropertyMetadata SuccessionInterpretationDisturbance3
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Succession Interpretation Disturbance3",
                    Property = "SuccessionInterpretationDisturbance3",
                    LookupSource = "Disturbance"
                };
            }
        }

        /// <summary>
        /// Fourth and last disturbance slot, set up the same way as the other three.
        /// </summary>
        public PropertyMetadata SuccessionInterpretationDisturbance4
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Succession Interpretation Disturbance4",
                    Property = "SuccessionInterpretationDisturbance4",
                    LookupSource = "Disturbance"
                };
            }
        }

        /// <summary>
        /// Optional code from the SuccessionalStability table, which matches the property name.
        /// </summary>
        public PropertyMetadata SuccessionalStability
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Successional Stability",
                    Property = "SuccessionalStability",
                    LookupSource = "SuccessionalStability"
                };
            }
        }

        /// <summary>
        /// Tree Age is a lookup code from the TreeAge table, not a number: no NumericType is set.
        /// </summary>
        public PropertyMetadata TreeAge
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Tree Age",
                    Property = "TreeAge",
                    LookupSource = "TreeAge"
                };
            }
        }

        /// <summary>
        /// Optional code from the TreeHarvesting table, with the same MaxLen 10 as the other coded
        /// entries.
        /// </summary>
        public PropertyMetadata TreeHarvesting
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Tree Harvesting",
                    Property = "TreeHarvesting",
                    LookupSource = "TreeHarvesting"
                };
            }
        }

        /// <summary>
        /// Like TreeAge, Tree Size is a code from its own TreeSize table rather than a numeric
        /// value.
        /// </summary>
        public PropertyMetadata TreeSize
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Tree Size",
                    Property = "TreeSize",
                    LookupSource = "TreeSize"
                };
            }
        }

        /// <summary>
        /// Last entry: an optional code from the VerticalStructure table.
        /// </summary>
        public PropertyMetadata VerticalStructure
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 10,
                    Name = "Vertical Structure",
                    Property = "VerticalStructure",
                    LookupSource = "VerticalStructure"
                };
            }
        }
    }
}
