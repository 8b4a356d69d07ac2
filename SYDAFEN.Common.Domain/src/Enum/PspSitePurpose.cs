using System;

namespace SYDAFEN.Common.Domain.Enum
{
    /// <summary>
    /// Bit location is the # of the currently used prototype error #3559 corrected
    /// </summary>
    [Flags]
    public enum PspSitePurpose
    {
        G = 1 << 0,

        I = 1 << 1,

        M = 1 << 2,

        P = 1 << 3,

        R = 1 << 4,

        S = 1 << 5,

        T = 1 << 6,

        /// <summary>
        /// This mask covers every purpose except S, which is the value PspLite uses.
        /// </summary>
        SmallTree = G | I | M | P | R | T
    }
}
