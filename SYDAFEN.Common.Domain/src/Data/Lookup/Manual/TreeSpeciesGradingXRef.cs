/*
 * Cross-reference row mapping a TreeSpecies code to a TreeSpeciesGrading code, both tagged with
 * their lookup names, with a hot key and optional sort.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    using SYDAFEN.Common.Domain.Attributes;

    public class TreeSpeciesGradingXRef : BaseData
    {
        public string HotKey { get; set; }

        public int? Sort { get; set; }

        [LookupSource("TreeSpecies")]
        public string TreeSpecies { get; set; }

        [LookupSource("TreeSpeciesGrading")]
        public string TreeSpeciesGrading { get; set; }
    }
}
