using System;

namespace SYDAFEN.Common.Domain.Enum
{
    /// <summary>
    /// Bit 6 is set aside for PreExportCheck.
    /// </summary>
    [Flags]
    public enum SiteVisitPurpose
    {
        Establishment = 1 << 0,

        Match = 1 << 1,

        QualityAssurance = 1 << 2,

        Reconnaisance = 1 << 3,

        Remeasurement = 1 << 4,

        Silviculture = 1 << 5,

        /// <summary>
        /// PreExportCheck is left out of All.
        /// </summary>
        PreExportCheck = 1 << 6,

        /// <summary>
        /// The purpose shown for a host project listed for download without sites; left out of All.
        /// </summary>
        Download = 1 << 7,

        All = Establishment | Match | QualityAssurance | Reconnaisance | Remeasurement | Silviculture,
        Standard = Establishment | Remeasurement,
        /// <summary>
        /// This is Standard plus QualityAssurance.
        /// </summary>
        IncludesQa = Establishment | Remeasurement | QualityAssurance
    }
}
