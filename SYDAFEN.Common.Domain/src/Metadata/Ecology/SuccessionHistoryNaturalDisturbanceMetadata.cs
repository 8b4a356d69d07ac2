/*
 * Describes the natural disturbance entries of a succession history as PropertyMetadata created
 * afresh on each property read. Every field is nullable. The agent and basis codes come from
 * lookup lists, the two percentages are integers bounded from 0 to 100, and the year is declared
 * by character type rather than numeric type.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SuccessionHistoryNaturalDisturbanceMetadata : CommentedClassMetadata<NaturalDisturbance>
    {
        #region Constructors

        public SuccessionHistoryNaturalDisturbanceMetadata() : base("Succession History Natural Disturbance")
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Agent code of up to seven uppercase letters from the "NaturalDisturbance" lookup. The
        /// label "Agent" differs from the property name "Code".
        /// </summary>
        public PropertyMetadata Code
        {
            get
            {
                return new PropertyMetadata
                           {
                               LookupSource = "NaturalDisturbance",
                               IsNullable = true,
                               MaxLen = 7,
                               CharType = CharType.Letter | CharType.Upper,
                               Name = "Agent",
                               Property = "Code"
                           };
            }
        }

        /// <summary>
        /// Extent percent, labelled "%Ext": an integer from 0 to 100. MaxLen 3 is exactly the width
        /// of the top value, "100".
        /// </summary>
        public PropertyMetadata DisturbancePercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 3,
                               Name = "%Ext",
                               Property = "DisturbancePercent",
                               Minimum = 0,
                               Maximum = 100,
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// Two-character basis code from the "MortalityBasis" lookup. Its character type is
        /// DashAlphaNumeric, unlike the letter-only codes elsewhere.
        /// </summary>
        public PropertyMetadata MortalityBasis
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 2,
                               Name = "Basis",
                               Property = "MortalityBasis",
                               LookupSource = "MortalityBasis",
                               CharType = CharType.DashAlphaNumeric
                           };
            }
        }

        /// <summary>
        /// Mortality percent, labelled "%Mort", with the same 0 to 100 bounds and length as
        /// DisturbancePercent.
        /// </summary>
        public PropertyMetadata MortalityPercent
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 3,
                               Name = "%Mort",
                               Property = "MortalityPercent",
                               Minimum = 0,
                               Maximum = 100,
                               NumericType = Numeric.Integral
                           };
            }
        }

        /// <summary>
        /// Declared with CharType.Number and a four-character limit instead of a NumericType, and
        /// it carries no Minimum or Maximum.
        /// </summary>
        public PropertyMetadata Year
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               MaxLen = 4,
                               Name = "Year",
                               Property = "Year",
                               CharType = CharType.Number
                           };
            }
        }

        #endregion
    }
}
