/*
 * Declares the field rules for a NaturalDisturbance entry shown under the label Succession History
 * Natural Disturbance. Each getter builds and returns a new PropertyMetadata on every read, so
 * callers can change the returned object without affecting later reads. In each entry, Property
 * repeats the getter's name and Name gives a short label. The remaining settings give the lookup
 * source, length, range, numeric kind and character type, and every entry here is nullable.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SuccessionHistoryNaturalDisturbanceMetadata : CommentedClassMetadata<NaturalDisturbance>
    {
        public SuccessionHistoryNaturalDisturbanceMetadata()
            : base("Succession History Natural Disturbance")
        {
        }

        public PropertyMetadata Code
        {
            get
            {
                // Agent codes come from the NaturalDisturbance list, run up to 7 alphabetic
                // characters and may be null.
                var code = new PropertyMetadata
                {
                    Property = "Code",
                    Name = "Agent",
                    LookupSource = "NaturalDisturbance",
                    MaxLen = 7,
                    IsNullable = true,
                    CharType = CharType.Alpha
                };
                return code;
            }
        }

        public PropertyMetadata DisturbancePercent
        {
            get
            {
                // The range 0 to 100 fits MaxLen 3, since the widest value, 100, has three digits;
                // MortalityPercent below uses the same limits.
                var percent = new PropertyMetadata
                {
                    Property = "DisturbancePercent",
                    Name = "%Ext",
                    MaxLen = 3,
                    Minimum = 0,
                    Maximum = 100,
                    NumericType = Numeric.Integer,
                    IsNullable = true
                };
                return percent;
            }
        }

        public PropertyMetadata MortalityBasis
        {
            get
            {
                // The only entry in this class typed CharType.AlphaOnlyNoDefault, with at most 2
                // characters taken from the MortalityBasis list.
                var basis = new PropertyMetadata
                {
                    Property = "MortalityBasis",
                    Name = "Basis",
                    LookupSource = "MortalityBasis",
                    MaxLen = 2,
                    IsNullable = true,
                    CharType = CharType.AlphaOnlyNoDefault
                };
                return basis;
            }
        }

        public PropertyMetadata MortalityPercent
        {
            get
            {
                var percent = new PropertyMetadata
                {
                    Property = "MortalityPercent",
                    Name = "%Mort",
                    MaxLen = 3,
                    Minimum = 0,
                    Maximum = 100,
                    NumericType = Numeric.Integer,
                    IsNullable = true
                };
                return percent;
            }
        }

        public PropertyMetadata Year
        {
            get
            {
                // Year is held as up to 4 numeric characters with no Minimum or Maximum, so this
                // entry checks no calendar range.
                var year = new PropertyMetadata
                {
                    Property = "Year",
                    Name = "Year",
                    MaxLen = 4,
                    IsNullable = true,
                    CharType = CharType.NumericOnly
                };
                return year;
            }
        }
    }
}
