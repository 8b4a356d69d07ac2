/*
 * Declares captions and entry rules for the fields of one soil horizon description, built on the
 * id-bearing metadata base. Each getter returns a new PropertyMetadata, so no state is shared and
 * the getters can be read in any order. The four coarse fragment percents share one pattern: a
 * nullable integer from 0 to 100 in at most three characters. The horizon has two fields: a
 * required numeric sequence (Horizon) and a required text label (HorizonDescription). Colour and
 * texture are optional uppercase codes drawn from lookups.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Numerics;
using System;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    /// <summary>
    /// Soil description fields for each horizon; the base is the id-bearing metadata class, not the
    /// commented one.
    /// </summary>
    public class SoilDescriptionMetadata : IdClassMetadata<SoilDescription>
    {
        #region Constructors

        /// <summary>
        /// The base receives only the entity caption, and the per-field rules come from the getters
        /// below.
        /// </summary>
        public SoilDescriptionMetadata() : base("Soil Description")
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// MaxLen 3 is just wide enough for "100". A value such as 150 also fits in three
        /// characters, so it is the Maximum, not the length, that rules it out.
        /// </summary>
        public PropertyMetadata CoarseFragmentsCobblePercent
        {
            get
            {
                // Each coarse fragment percent is limited to 0 through 100 on its own. Nothing
                // here checks that cobble, gravel and stone add up to the total.
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Minimum = 0,
                               Maximum = 100,
                               MaxLen = 3,
                               Name = "Cobble\r\nPercent",
                               NumericType = Numeric.Integral,
                               Property = "CoarseFragmentsCobblePercent"
                           };
            }
        }

        /// <summary>
        /// Gravel uses exactly the same limits as cobble, so a change to one usually belongs in all
        /// four percent fields.
        /// </summary>
        public PropertyMetadata CoarseFragmentsGravelPercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Minimum = 0,
                               Maximum = 100,
                               MaxLen = 3,
                               Name = "Gravel\r\nPercent",
                               NumericType = Numeric.Integral,
                               Property = "CoarseFragmentsGravelPercent"
                           };
            }
        }

        /// <summary>
        /// The total is its own entered field. Nothing in this class derives it from the cobble,
        /// gravel and stone values.
        /// </summary>
        public PropertyMetadata CoarseFragmentsPercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Minimum = 0,
                               Maximum = 100,
                               MaxLen = 3,
                               Name = "Total\r\nPercent",
                               NumericType = Numeric.Integral,
                               Property = "CoarseFragmentsPercent"
                           };
            }
        }

        /// <summary>
        /// Stone follows the same 0 to 100, three-character integer pattern as the other fragment
        /// fields.
        /// </summary>
        public PropertyMetadata CoarseFragmentsStonePercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Minimum = 0,
                               Maximum = 100,
                               MaxLen = 3,
                               Name = "Stone\r\nPercent",
                               NumericType = Numeric.Integral,
                               Property = "CoarseFragmentsStonePercent"
                           };
            }
        }

        /// <summary>
        /// Depth is the only field here with no Name, so any caption for it has to come from
        /// somewhere other than this class.
        /// </summary>
        public PropertyMetadata Depth
        {
            get
            {
                // Depth is limited to 0 through 999.9; five characters fit "999.9". The float
                // literal 0.0f for the minimum still compares as zero.
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Minimum = 0.0f,
                               Maximum = 999.9,
                               MaxLen = 5,
                               NumericType = Numeric.Decimal,
                               Property = "Depth"
                           };
            }
        }

        /// <summary>
        /// MaxLen 2 matches the Maximum of 99 exactly, so the length and the range allow the same
        /// largest value.
        /// </summary>
        public PropertyMetadata Horizon
        {
            get
            {
                // Horizon is required. It is a sequence number from 0 to 99, while the horizon
                // label itself is stored in HorizonDescription.
                return new PropertyMetadata
                           {
                               Minimum = 0,
                               Maximum = 99,
                               MaxLen = 2,
                               NumericType = Numeric.Integral,
                               Name = "Horizon Sequence",
                               Property = "Horizon"
                           };
            }
        }

        /// <summary>
        /// The caption "Horizon" belongs to this text label, not to the Horizon property, which is
        /// captioned "Horizon Sequence". IsNullable is unset, so the label is required.
        /// DashAlphaNumeric allows dashes within its five characters.
        /// </summary>
        public PropertyMetadata HorizonDescription
        {
            get
            {
                return new PropertyMetadata
                           {
                               CharType = CharType.DashAlphaNumeric,
                               MaxLen = 5,
                               Name = "Horizon",
                               Property = "HorizonDescription"
                           };
            }
        }

        /// <summary>
        /// The property is spelt SoilColor, while its lookup key and caption use "Colour". A search
        /// for one spelling will not find the other.
        /// </summary>
        public PropertyMetadata SoilColor
        {
            get
            {
                return new PropertyMetadata
                           {
                               CharType = CharType.Letter | CharType.Upper,
                               IsNullable = true,
                               LookupSource = "SoilColour",
                               MaxLen = 1,
                               Name = "Colour",
                               Property = "SoilColor"
                           };
            }
        }

        /// <summary>
        /// Texture codes are at most two uppercase letters taken from the SoilTexture lookup, and
        /// the field may be left empty.
        /// </summary>
        public PropertyMetadata SoilTexture
        {
            get
            {
                return new PropertyMetadata
                           {
                               CharType = CharType.Letter | CharType.Upper,
                               IsNullable = true,
                               LookupSource = "SoilTexture",
                               MaxLen = 2,
                               Name = "Texture",
                               Property = "SoilTexture"
                           };
            }
        }

        #endregion
    }
}
