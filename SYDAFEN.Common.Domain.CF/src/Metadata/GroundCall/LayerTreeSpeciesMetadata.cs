/*
 * Declares field metadata for OcularLayerTreeSpecies under the title "Ocular SPP". Each getter
 * returns a new PropertyMetadata, and every Maximum given is paired with a MaxLen just wide enough
 * to hold it.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.GroundCall
{
    public class LayerTreeSpeciesMetadata: IdClassMetadata<OcularLayerTreeSpecies>
    {
        public LayerTreeSpeciesMetadata() : base("Ocular SPP") {}
        /// <summary>
        /// Maximum 999.9 is five characters, including the decimal point, which matches MaxLen 5.
        /// </summary>
        public PropertyMetadata AverageHeight { get { return new PropertyMetadata {IsNullable = true, Maximum = 999.9f, MaxLen = 5, Name = "Average Height", NumericType = Numeric.Decimal, Property = "AverageHeight"}; } }
        /// <summary>
        /// Maximum 9999 is four digits, which matches MaxLen 4.
        /// </summary>
        public PropertyMetadata AverageTotalAge { get { return new PropertyMetadata {IsNullable = true, Maximum = 9999, MaxLen = 4, Name = "Average Total Age", NumericType = Numeric.IntegerZeroOrMore, Property = "AverageTotalAge"}; } }
        /// <summary>
        /// Shown as "Number" but bound to Sequence; it is required and may not keep its default
        /// value, and its maximum of 99 fits MaxLen 2.
        /// </summary>
        public PropertyMetadata Sequence { get { return new PropertyMetadata {DefaultNotAllowed = true, IsNullable = false, Maximum = 99, MaxLen = 2, Name = "Number", NumericType = Numeric.IntegerZeroOrMore, Property = "Sequence"}; } }
        /// <summary>
        /// Required species code taken from the TreeSpecies lookup; no Name is set.
        /// </summary>
        public PropertyMetadata Species { get { return new PropertyMetadata {CharType = CharType.AlphaNumericRestricted, DefaultNotAllowed = true, IsNullable = false, LookupSource = "TreeSpecies", MaxLen = 10, Property = "Species"}; } }
        /// <summary>
        /// The maximum of 100 needs all three characters of MaxLen 3.
        /// </summary>
        public PropertyMetadata SpeciesPercent { get { return new PropertyMetadata {IsNullable = true, Maximum = 100, MaxLen = 3, Name = "Species Percent", NumericType = Numeric.IntegerZeroOrMore, Property = "SpeciesPercent"}; } }
    }
}
