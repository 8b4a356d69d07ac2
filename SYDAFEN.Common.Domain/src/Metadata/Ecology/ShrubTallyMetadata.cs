/*
 * Describes the fields of a shrub tally row, under the label "Shrub Item", as PropertyMetadata
 * rebuilt on each property read. Coded fields point at lookup lists and fix their length and
 * character type, while the counts are marked as integral numbers.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Numerics;
using System.Globalization;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class ShrubTallyMetadata : ClassMetadata<ShrubTally>
    {
        #region Constructors

        public ShrubTallyMetadata() : base("Shrub Item")
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Class code of up to two characters with CharType.Number, tied to the
        /// "BasalDiameterClass" lookup, with a default of "2". Formatting with the invariant
        /// culture keeps that default text the same under any current culture. The display name
        /// contains a CR LF, which splits it over two lines.
        /// </summary>
        public PropertyMetadata BasalDiameterClass
        {
            get
            {
                return new PropertyMetadata
                           {
                           CharType = CharType.Number,
                           DefaultValue = (2).ToString(CultureInfo.InvariantCulture),
                           LookupSource = "BasalDiameterClass",
                               MaxLen = 2,
                               Name = "Basal\r\nD. Cl.",
                               Property = "BasalDiameterClass"
                           };
            }
        }

        /// <summary>
        /// Stored as "Extance" but labelled "Status": up to two uppercase letters tied to the
        /// "ShrubExtance" lookup.
        /// </summary>
        public PropertyMetadata Extance
        {
            get
            {
                return
                    new PropertyMetadata
                        {
                        CharType = CharType.Letter | CharType.Upper,
                        LookupSource = "ShrubExtance",
                            MaxLen = 2,
                            Name = "Status",
                            Property = "Extance"
                        };
            }
        }

        /// <summary>
        /// Nullable whole number of at most three characters, labelled "Frq". No Minimum or Maximum
        /// is set, so only the length limits it here.
        /// </summary>
        public PropertyMetadata Frequency
        {
            get
            {
                return
                    new PropertyMetadata
                        {
                        IsNullable = true,
                        NumericType = Numeric.Integral,
                        MaxLen = 3,
                        Name = "Frq",
                        Property = "Frequency"
                        };
            }
        }

        /// <summary>
        /// Integral, up to three characters. Unlike Frequency, it does not set IsNullable.
        /// </summary>
        public PropertyMetadata Number
        {
            get
            {
                return new PropertyMetadata
                           {
                               NumericType = Numeric.Integral,
                               MaxLen = 3,
                               Property = "Number"
                           };
            }
        }

        /// <summary>
        /// Species code of up to eight uppercase letters tied to the "ShrubSpecies" lookup and
        /// labelled "Spp".
        /// </summary>
        public PropertyMetadata Species
        {
            get
            {
                return new PropertyMetadata
                           {
                           CharType = CharType.Letter | CharType.Upper,
                           LookupSource = "ShrubSpecies",
                               MaxLen = 8,
                               Name = "Spp",
                               Property = "Species"
                           };
            }
        }

        #endregion
    }
}
