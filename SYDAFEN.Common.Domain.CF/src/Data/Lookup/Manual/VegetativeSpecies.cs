/*
 * VegetativeSpecies extends the Code lookup type with a LatinName, an optional Sort, and Lifeform
 * and TreeSpecies strings tied by LookupSource to other lookups.
 */
#region Directives

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Lookup;

#endregion Directives

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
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
