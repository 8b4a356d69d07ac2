/*
 * This is a lookup row made of plain auto-properties with no Set-based tracking. It holds a
 * DamageAgentSeverity lookup code plus High, Low, Meaning and HotKey strings and an optional Sort.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    public class SeverityRatingAllowedValue : BaseData
    {
        [LookupSource("DamageAgentSeverity")]
        public string DamageAgentSeverity { get; set; }

        public string High { get; set; }

        public string HotKey { get; set; }

        public string Low { get; set; }

        public string Meaning { get; set; }

        public int? Sort { get; set; }
    }
}
