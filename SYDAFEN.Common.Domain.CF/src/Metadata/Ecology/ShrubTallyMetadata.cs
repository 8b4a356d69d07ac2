/*
 * Describes how each ShrubTally field is labeled and entered, and passes the display name "Shrub
 * Item" to the base. Each property builds a fresh PropertyMetadata on every read. That object
 * gives the target property name, the maximum length and, where set, the character or numeric
 * type, default value, lookup list and column label. Because a new object is built each time,
 * changes made to a returned object are not kept.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class ShrubTallyMetadata : ClassMetadata<ShrubTally>
    {
        public ShrubTallyMetadata()
            : base("Shrub Item")
        {

        }

        /// <summary>
        /// The label contains a CRLF, so it can break over two lines; the default value is the
        /// string "2", not a number.
        /// </summary>
        public PropertyMetadata BasalDiameterClass
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.Numeric,
                    DefaultValue = "2",
                    LookupSource = "BasalDiameterClass",
                    MaxLen = 2,
                    Name = "Basal\r\nD. Cl.",
                    Property = "BasalDiameterClass"
                };
            }
        }

        public PropertyMetadata Extance
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.Alpha,
                    LookupSource = "ShrubExtance",
                    MaxLen = 2,
                    Name = "Status",
                    Property = "Extance"
                };
            }
        }

        /// <summary>
        /// Only Frequency sets IsNullable to true; the other fields leave it at the
        /// PropertyMetadata default.
        /// </summary>
        public PropertyMetadata Frequency
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    NumericType = Numeric.Integer,
                    MaxLen = 3,
                    Name = "Frq",
                    Property = "Frequency"
                };
            }
        }

        /// <summary>
        /// No Name is set, so this field gets no label of its own here.
        /// </summary>
        public PropertyMetadata Number
        {
            get
            {
                return new PropertyMetadata
                {
                    NumericType = Numeric.Integer,
                    MaxLen = 3,
                    Property = "Number"
                };
            }
        }

        public PropertyMetadata Species
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.Alpha,
                    LookupSource = "ShrubSpecies",
                    MaxLen = 8,
                    Name = "Spp",
                    Property = "Species"
                };
            }
        }
    }
}
