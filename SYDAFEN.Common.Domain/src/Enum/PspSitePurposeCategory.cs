/*
 * Groups PspSitePurpose bits. PspFull is SmallTree (95), which lacks S, and PspLite is S alone
 * (32). Psp joins both into 127, which is all seven bits.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    [Flags]
    public enum PspSitePurposeCategory
    {
        PspFull = (int)PspSitePurpose.SmallTree,
        PspLite = (int)PspSitePurpose.S,
        Psp = PspFull | PspLite
    }
}
