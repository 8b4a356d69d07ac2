/*
 * Holds one row of grading criteria as plain auto-properties: tree diameter bounds, minimum log
 * length and net factor, and log grade and species grading codes whose LookupSource attributes
 * name their lookup lists.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    public class CallGradeCriteria : BaseData
    {
        public string HotKey { get; set; }

        [LookupSource("LogGrade")]
        public string LogGrade { get; set; }

        public float MaximumTreeDiameter { get; set; }

        public float MinimumLogLength { get; set; }

        public float MinimumNetFactor { get; set; }

        public float MinimumTreeDiameter { get; set; }

        public int? Sort { get; set; }

        [LookupSource("TreeSpeciesGrading")]
        public string TreeSpeciesGrading { get; set; }
    }
}
