/*
 * Gives the metadata for a TreeCoverOrigin entry titled "Succession Additional Origins". It covers
 * a required origin code, an optional regeneration code and an optional year, each rebuilt on
 * every read.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class TreeCoverOriginMetadata : CommentedClassMetadata<TreeCoverOrigin>
    {
        public TreeCoverOriginMetadata() : base("Succession Additional Origins")
        {}
        
        public PropertyMetadata Origin
        {
            get { return new PropertyMetadata {  Name = "Origin", Property = "Origin", MaxLen = 4, LookupSource = "VegetativeCoverOrigin" }; }
        }

        public PropertyMetadata RangeType
        {
            // Exposed as RangeType but carries Property "Regeneration", checked against the
            // VegetativeRegeneration lookup.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 3, Name = "Range Type", Property = "Regeneration", LookupSource = "VegetativeRegeneration" }; }
        }

        public PropertyMetadata Year
        {
            // Unlike Origin, this field sets no Name.
            get { return new PropertyMetadata { IsNullable = true, NumericType = Numeric.Integral, MaxLen = 4, Property = "Year" }; }
        }
    }
}
