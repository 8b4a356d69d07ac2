/*
 * Describes the fields of a Transect, titled "Transect" with "Notes" as a second base argument.
 * The fields are an azimuth, a total length, four observed lengths and a transect type. Total
 * Length and Transect Type are required, and the rest are nullable. Each getter returns a new
 * PropertyMetadata.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class TransectMetadata : CommentedClassMetadata<Transect>
    {
        public TransectMetadata() : base("Transect", "Notes")
        {}

        public PropertyMetadata Azimuth
        {
            // Whole degrees from 0 to 359, so 360 falls outside the Maximum; MaxLen 3 fits "359".
            get { return new PropertyMetadata { IsNullable = true, Minimum = 0, Maximum = 359, MaxLen = 3, NumericType = Numeric.Integral, Property = "Azimuth" }; }
        }

        public PropertyMetadata CwdObservedLength
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 4, Minimum = 1f, Name = "Coarse Woody Debris Observed Length", NumericType = Numeric.Decimal, Property = "CwdObservedLength" }; }
        }

        public PropertyMetadata Length
        {
            // A required decimal of at least 1 and up to four characters, with no Maximum. The
            // four observed lengths share these bounds but may be null.
            get { return new PropertyMetadata { MaxLen = 4, Minimum = 1f, Name = "Total Length", NumericType = Numeric.Decimal, Property = "Length" }; }
        }

        public PropertyMetadata RangeObservedLength
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 4, Minimum = 1f, Name = "Range Measurement Observed Length", NumericType = Numeric.Decimal, Property = "RangeObservedLength" }; }
        }

        public PropertyMetadata SubstrateObservedLength
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 4, Minimum = 1f, Name = "Surface Substrate Observed Length", NumericType = Numeric.Decimal, Property = "SubstrateObservedLength" }; }
        }

        public PropertyMetadata SwdObservedLength
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 4, Minimum = 1f, Name = "Small Woody Debris Observed Length", NumericType = Numeric.Decimal, Property = "SwdObservedLength" }; }
        }

        public PropertyMetadata TransectType
        {
            // A required single letter from the TransectType lookup.
            get { return new PropertyMetadata { MaxLen = 1, CharType = CharType.Letter, LookupSource = "TransectType", Name = "Transect Type", Property = "TransectType" }; }
        }
    }
}
