/*
 * Serializable lookup row pairing a PhenologicalClass code with ConiferOrDeciduous and its own
 * Description, plus a hot key and optional sort.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    [Serializable]
    public class VegetativePhenologicalClass : BaseData
    {
        public string ConiferOrDeciduous { get; set; }
        public string Description { get; set; }
        public string HotKey { get; set; }
        public string PhenologicalClass { get; set; }

        public int? Sort { get; set; }
    }
}
