/*
 * Declares field metadata for TreeCoverOrigin, with the base class given the title "Succession
 * Additional Origins"; each getter returns a new PropertyMetadata.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class TreeCoverOriginMetadata:CommentedClassMetadata<TreeCoverOrigin>
    {
        public TreeCoverOriginMetadata() : base("Succession Additional Origins") { }
        public PropertyMetadata Origin { get { return new PropertyMetadata {Name = "Origin", Property = "Origin", MaxLen = 4, LookupSource = "VegetativeCoverOrigin" }; } }
        /// <summary>
        /// Exposed as RangeType but bound to the entity's Regeneration property and the
        /// VegetativeRegeneration lookup.
        /// </summary>
        public PropertyMetadata RangeType { get { return new PropertyMetadata {IsNullable = true, MaxLen = 3, Name = "Range Type", Property = "Regeneration", LookupSource = "VegetativeRegeneration"}; } }
        /// <summary>
        /// No Name is set, so the display name keeps PropertyMetadata's default; MaxLen 4 fits a
        /// four-digit year.
        /// </summary>
        public PropertyMetadata Year { get { return new PropertyMetadata {IsNullable = true,  NumericType = Numeric.IntegerZeroOrMore, MaxLen = 4, Property = "Year" }; } }
    }
}
