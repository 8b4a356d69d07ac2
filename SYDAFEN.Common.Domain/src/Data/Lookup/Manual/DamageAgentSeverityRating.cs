/*
 * Serializable lookup row joining a damage agent, a severity and a tree loss indicator code. The
 * severity property is tagged with the SeverityRating lookup name, not DamageAgentSeverity.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    using SYDAFEN.Common.Domain.Attributes;

    [Serializable]
    public class DamageAgentSeverityRating : BaseData
    {
        [LookupSource("DamageAgent")]
        public string DamageAgent { get; set; }

        [LookupSource("SeverityRating")]
        public string DamageAgentSeverity { get; set; }
        public string HotKey { get; set; }

        public int? Sort { get; set; }

        [LookupSource("TreeLossIndicator")]
        public string TreeLossIndicator { get; set; }
    }
}
