/*
 * Lookup row giving a Low and High bound and a Meaning for a DamageAgentSeverity code. Both bounds
 * are strings, so any numeric comparison needs them parsed first.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    using SYDAFEN.Common.Domain.Attributes;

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
