/*
 * Describes each editable property of TreeLossIndicatorVm through a PropertyMetadata: its
 * character or numeric type, maximum length, nullability, display name and, where values come from
 * a list, its lookup source. Each getter builds a new PropertyMetadata on every call, so no caller
 * shares or changes another caller's instance. The base constructor receives the display name used
 * for the class as a whole.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    public class TreeLossIndicatorVmMetadata : IdClassMetadata<TreeLossIndicatorVm>
    {
        public TreeLossIndicatorVmMetadata()
            : base("Tree Loss Indicator")
        {
        }

        /// <summary>
        /// The only property here not marked IsNullable; it takes at most 3 uppercase alphanumeric
        /// characters, drawn from the "TreeLossIndicator" lookup.
        /// </summary>
        public PropertyMetadata Code
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    CharType = CharType.AlphaNumericUpper,
                    LookupSource = "TreeLossIndicator",
                    Name = "Tree Loss Indicator Code",
                    Property = "Code",
                    MaxLen = 3
                };
                return metadata;
            }
        }

        /// <summary>
        /// An unsigned decimal whose entry is limited by MaxLen 2.
        /// </summary>
        public PropertyMetadata Frequency
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Frequency",
                    NumericType = Numeric.DecimalWithoutSign,
                    Property = "Frequency",
                    MaxLen = 2
                };
                return metadata;
            }
        }

        /// <summary>
        /// LocationFrom and LocationTo are a pair of unsigned integer bounds with the same length
        /// limit of 5, both optional.
        /// </summary>
        public PropertyMetadata LocationFrom
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "From",
                    NumericType = Numeric.IntegerWithoutSign,
                    Property = "LocationFrom",
                    MaxLen = 5
                };
                return metadata;
            }
        }

        public PropertyMetadata LocationTo
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "To",
                    NumericType = Numeric.IntegerWithoutSign,
                    Property = "LocationTo",
                    MaxLen = 5
                };
                return metadata;
            }
        }

        /// <summary>
        /// A single uppercase letter, optional, taken from the "TreeLossIndicatorLocation" lookup.
        /// </summary>
        public PropertyMetadata TreeLossIndicatorLocation
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    CharType = CharType.AlphaUpper,
                    IsNullable = true,
                    LookupSource = "TreeLossIndicatorLocation",
                    Name = "Location Code",
                    Property = "TreeLossIndicatorLocation",
                    MaxLen = 1
                };
                return metadata;
            }
        }
    }
}
