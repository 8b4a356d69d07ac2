/*
 * Describes SoilHorizon for the metadata layer; only Designation is covered, as an optional value
 * of CharType Designation with MaxLen 5 and no display Name set.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SoilHorizonMetadata : ClassMetadata<SoilHorizon>
    {
        public SoilHorizonMetadata()
            : base("Soil Horizon")
        {
        }

        public PropertyMetadata Designation
        {
            get
            {
                var pm = new PropertyMetadata
                {
                    CharType = CharType.Designation,
                    IsNullable = true,
                    MaxLen = 5,
                    Property = "Designation"
                };

                return pm;
            }
        }
    }
}
