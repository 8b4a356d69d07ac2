/*
 * Declares field metadata for StumpTally under the title "Stump Plot". Each getter builds a fresh
 * PropertyMetadata. The two diameter descriptors are static, so callers can read them from the
 * type without an instance, while every other descriptor needs a StumpTallyMetadata object.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Site
{
    public class StumpTallyMetadata: CommentedClassMetadata<StumpTally>
    {
        public StumpTallyMetadata() : base("Stump Plot") 
        {
        }
        /// <summary>
        /// The display name is written without a space, unlike most names in this class.
        /// </summary>
        public PropertyMetadata BarkRetention { get { return new PropertyMetadata {MaxLen = 1, Name = "BarkRetention", Property = "BarkRetention", LookupSource = "BarkRetention"}; } }
        /// <summary>
        /// A damage agent must be chosen rather than left at its default, and its lookup is
        /// narrowed by a LookupFilter whose FilterText is "DR".
        /// </summary>
        public PropertyMetadata DamageAgent { get { return new PropertyMetadata {LookupSource = "DamageAgent", MaxLen = 3, Name = "Damage Agent", Property = "DamageAgent", LookupFilter = new LookupFilter(){FilterText = "DR"} , DefaultNotAllowed = true}; } }
        /// <summary>
        /// A decimal type with MaxLen 5 fits values such as 123.4.
        /// </summary>
        public static PropertyMetadata DiameterInsideBark { get { return new PropertyMetadata {MaxLen = 5, NumericType = Numeric.Decimal, Name = "Diameter Inside Bark", Property = "DiameterInsideBark"}; } }
        public static PropertyMetadata DiameterOutsideBark { get { return new PropertyMetadata {MaxLen = 5, NumericType = Numeric.Decimal, Name = "Diameter Outside Bark", Property = "DiameterOutsideBark"}; } }
        /// <summary>
        /// Frequency uses Numeric.Integer rather than IntegerZeroOrMore, and it has no display
        /// Name.
        /// </summary>
        public PropertyMetadata Frequency { get { return new PropertyMetadata {MaxLen = 3, NumericType = Numeric.Integer, Property = "Frequency"}; } }
        /// <summary>
        /// Length has no display Name; MaxLen 4 with a decimal type fits values such as 12.5.
        /// </summary>
        public PropertyMetadata Length { get { return new PropertyMetadata {MaxLen = 4, NumericType = Numeric.Decimal, Property = "Length"}; } }
        public PropertyMetadata SoundWoodPercent { get { return new PropertyMetadata {MaxLen = 3, NumericType = Numeric.IntegerZeroOrMore, Name = "Sound Wood Percent", Property = "SoundWoodPercent"}; } }
        /// <summary>
        /// TreeSpecies here allows 3 characters, while the ocular species field allows 10.
        /// </summary>
        public PropertyMetadata TreeSpecies { get { return new PropertyMetadata {CharType = CharType.AlphaNumericRestricted, LookupSource = "TreeSpecies", MaxLen = 3, Name = "Tree Species", Property = "TreeSpecies"}; } }
        /// <summary>
        /// Display names differ from property names: WildlifeSpecies is shown as "Wildlife User"
        /// and WildlifeUse as "Wildlife Activity", and both are optional single characters.
        /// </summary>
        public PropertyMetadata WildlifeSpecies { get { return new PropertyMetadata {IsNullable = true, CharType = CharType.AlphaNumericRestricted, LookupSource = "WildlifeSpecies", MaxLen = 1, Name = "Wildlife User", Property = "WildlifeSpecies"}; } }
        public PropertyMetadata WildlifeUse { get { return new PropertyMetadata {IsNullable = true, CharType = CharType.AlphaNumericRestricted, LookupSource = "WildlifeUse", MaxLen = 1, Name = "Wildlife Activity", Property = "WildlifeUse"}; } }
        /// <summary>
        /// Defaults to "1", a single character within MaxLen 1, and takes its values from the
        /// WoodCondition lookup.
        /// </summary>
        public PropertyMetadata WoodCondition { get { return new PropertyMetadata {CharType = CharType.Alphabetic, DefaultValue = "1", LookupSource = "WoodCondition", MaxLen = 1, Name = "Wood Condition", NumericType = Numeric.IntegerZeroOrMore, Property = "WoodCondition"}; } }
    }
}
