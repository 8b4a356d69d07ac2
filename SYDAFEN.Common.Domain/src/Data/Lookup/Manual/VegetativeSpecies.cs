/*
 * Extends Code with a LatinName, a Lifeform tagged with the VegetativeLifeforms lookup, a linked
 * TreeSpecies code and an optional sort position.
 */
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    using SYDAFEN.Common.Domain.Attributes;

    public class VegetativeSpecies : Code
    {
        public string LatinName { get; set; }

        [LookupSource("VegetativeLifeforms")]
        public string Lifeform { get; set; }

        public int? Sort { get; set; }

        [LookupSource("TreeSpecies")]
        public string TreeSpecies { get; set; }
    }
}
