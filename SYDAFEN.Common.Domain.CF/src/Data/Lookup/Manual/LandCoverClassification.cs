/*
 * A plain data row for a land cover classification: five string codes, each tagged with
 * LookupSource naming its lookup, plus a hot key and an optional sort position. All properties are
 * auto-implemented, so no setter here calls Set.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    public class LandCoverClassification : BaseData
    {
        public string HotKey { get; set; }

        [LookupSource("LandBaseType")]
        public string LandBaseType { get; set; }

        [LookupSource("LandCoverComponent")]
        public string LandCoverComponent { get; set; }

        [LookupSource("LandCoverType")]
        public string LandCoverType { get; set; }

        [LookupSource("LandscapePosition")]
        public string LandscapePosition { get; set; }

        [LookupSource("NonVegetatedCategory")]
        public string NonVegetatedCategory { get; set; }

        public int? Sort { get; set; }
    }
}
