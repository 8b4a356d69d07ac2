/*
 * Supplies the metadata for the three lookup-coded fields of a SuccessionHistory, titled
 * "Succession Additional". All three fields are nullable, and each getter returns a new
 * PropertyMetadata.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SuccessionHistoryMetadata : CommentedClassMetadata<SuccessionHistory>
    {
        public SuccessionHistoryMetadata() : base("Succession Additional")
        {}

        public PropertyMetadata StandStructure
        {
            // Codes from SuccessionStandStructure may run to four characters, while
            // SuccessionStage allows two.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 4, Name = "Stand Structure", Property = "StandStructure", LookupSource = "SuccessionStandStructure" }; }
        }

        public PropertyMetadata SuccessionStage
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 2, Name = "Succession Stage", Property = "SuccessionStage", LookupSource = "SuccessionStage" }; }
        }

        public PropertyMetadata WetlandClass
        {
            // Takes single-character codes from its own SuccessionWetlandClass lookup.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 1, Name = "Wetland Class", Property = "WetlandClass", LookupSource = "SuccessionWetlandClass" }; }
        }
    }
}
