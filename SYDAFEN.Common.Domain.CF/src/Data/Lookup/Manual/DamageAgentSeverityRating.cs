/*
 * Holds one lookup row that pairs a damage agent with a severity and a tree loss indicator, plus a
 * hot key and an optional Sort. Each of the three coded strings names the lookup source its values
 * come from.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual {
    /// <summary>
    /// Generated entity.
    /// </summary>
    [Serializable()]
    public class DamageAgentSeverityRating: BaseData {
        [LookupSource("DamageAgent")]
        public string DamageAgent { get; set; }
        [LookupSource("SeverityRating")]
        public string DamageAgentSeverity { get; set; }
        public string HotKey { get; set; }
        public int? Sort { get; set; }
        [LookupSource("TreeLossIndicator")]
        public string TreeLossIndicator { get; set; }
    } //class
} //namespace
