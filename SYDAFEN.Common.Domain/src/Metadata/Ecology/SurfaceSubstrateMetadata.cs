/*
 * Defines the metadata for a SurfaceSubstrate row under "Surface Substrate". It is built on
 * ClassMetadata rather than the commented base used by the other metadata classes here.
 * StationNumber and SubstrateType are required, while Depth and Limit are nullable and carry no
 * display Name.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SurfaceSubstrateMetadata : ClassMetadata<SurfaceSubstrate>
    {
        public SurfaceSubstrateMetadata() : base("Surface Substrate")
        {}

        public PropertyMetadata Depth
        {
            // Maximum 999 together with MaxLen 3 bounds depth to three digits; no Minimum is set.
            get { return new PropertyMetadata { IsNullable = true, Maximum = 999, MaxLen = 3, NumericType = Numeric.Integral, Property = "Depth" }; }
        }

        public PropertyMetadata Limit
        {
            get { return new PropertyMetadata { CharType = CharType.AlphaNumeric, LookupSource = "SubstrateLimit", MaxLen = 2, IsNullable = true, Property = "Limit" }; }
        }

        public PropertyMetadata StationNumber
        {
            // A required integer up to 99, which fits in two digits.
            get { return new PropertyMetadata { Maximum = 99, MaxLen = 2, Name = "Station", NumericType = Numeric.Integral, Property = "StationNumber" }; }
        }

        public PropertyMetadata SubstrateType
        {
            get { return new PropertyMetadata { CharType = CharType.Number, LookupSource = "SubstrateType", MaxLen = 2, Name = "Type", Property = "SubstrateType" }; }
        }
    }
}
