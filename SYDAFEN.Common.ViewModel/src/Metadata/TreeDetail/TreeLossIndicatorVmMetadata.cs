/*
 * Declares field rules for a tree loss indicator under the display name 'Tree Loss Indicator',
 * passed to IdClassMetadata. The rules cover a numeric code checked against a lookup, an optional
 * frequency, an optional from/to location pair and an optional one-letter location code. Each
 * getter builds a new PropertyMetadata on every read, so a caller can change the returned object
 * without affecting later reads.
 */
namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    public class TreeLossIndicatorVmMetadata
                    : Domain.Metadata.Core.IdClassMetadata<Domain.ViewModel.TreeDetail.TreeLossIndicatorVm>
    {
        public TreeLossIndicatorVmMetadata()
            : base("Tree Loss Indicator")
        {
        }

        /// <summary>
        /// Accepts digits only, up to three, validated against the 'TreeLossIndicator' lookup
        /// source. IsNullable is left at its default here, while the other four entries set it to
        /// true.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata Code
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    CharType = Utility.Strings.CharType.Number,
                    LookupSource = "TreeLossIndicator",
                    Name = "Tree Loss Indicator Code",
                    Property = "Code",
                    MaxLen = 3
                };
            }
        }

        /// <summary>
        /// An optional positive whole number limited to two characters.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata Frequency
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Frequency",
                    NumericType = Utility.Numerics.Numeric.PosIntegral,
                    Property = "Frequency",
                    MaxLen = 2
                };
            }
        }

        /// <summary>
        /// LocationFrom and LocationTo share the same rules: positive floating-point, up to five
        /// characters, and both may be null. Nothing in this metadata relates the From value to the
        /// To value.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata LocationFrom
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Name = "From",
                    NumericType = Utility.Numerics.Numeric.PosFloatingPoint,
                    Property = "LocationFrom",
                    MaxLen = 5
                };
            }
        }

        public Domain.Metadata.Core.PropertyMetadata LocationTo
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Name = "To",
                    NumericType = Utility.Numerics.Numeric.PosFloatingPoint,
                    Property = "LocationTo",
                    MaxLen = 5
                };
            }
        }

        /// <summary>
        /// A single letter drawn from the 'TreeLossIndicatorLocation' lookup, and may be null.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata TreeLossIndicatorLocation
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    CharType = Utility.Strings.CharType.Letter,
                    IsNullable = true,
                    LookupSource = "TreeLossIndicatorLocation",
                    Name = "Location Code",
                    Property = "TreeLossIndicatorLocation",
                    MaxLen = 1
                };
            }
        }
    }
}
