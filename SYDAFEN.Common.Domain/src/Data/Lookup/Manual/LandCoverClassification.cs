/*
 * Lookup row combining land base type, land cover type, land cover component, landscape position
 * and non-vegetated category codes, each tagged with its lookup name, plus a hot key.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    using SYDAFEN.Common.Domain.Attributes;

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

        /// <summary>
        /// Nullable, so a row may carry no sort position.
        /// </summary>
        public int? Sort { get; set; }
    }
}
