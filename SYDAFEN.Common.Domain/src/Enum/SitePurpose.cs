using System;

namespace SYDAFEN.Common.Domain.Enum
{
    /// <summary>
    /// Bit location is the # of the currently used prototype error #3559 corrected
    /// </summary>
    [Flags]
    public enum SitePurpose
    {
        /// <summary>
        /// A | Site and all plots. Much more for Cmi.
        /// </summary>
        A = 1 << 26,

        /// <summary>
        /// B | v1 asg rev only
        /// </summary>
        B = 1 << 0,

        /// <summary>
        /// C | Cmi only.
        /// </summary>
        C = 1 << 1,

        /// <summary>
        /// D | v2  asg rev only
        /// </summary>
        D = 1 << 2,

        /// <summary>
        /// E | Cmi only. Exists to be QAed plot by plot in the Cmi district.
        /// </summary>
        E = 1 << 3,

        /// <summary>
        /// F | Cmi only.
        /// </summary>
        F = 1 << 4,

        /// <summary>
        /// Bits 5 through 25 have to stay unique, because the category masks combine them with OR.
        /// </summary>
        G = 1 << 5,

        I = 1 << 6,

        /// <summary>
        /// L | Cmi only.
        /// </summary>
        L = 1 << 7,

        M = 1 << 8,

        N = 1 << 9,

        /// <summary>
        /// NB | Needs Basal Area flag returned
        /// </summary>
        NB = 1 << 10,

        /// <summary>
        /// ND | Needs defect flag returned
        /// </summary>
        ND = 1 << 11,

        /// <summary>
        /// NV | Needs Volume flag returned - regardless of site purpose
        /// </summary>
        NV = 1 << 12,

        O = 1 << 13,
        OTH = 1 << 14,

        /// <remarks>
        /// This can be a standalone site purpose. Or could also be with an NVAF, VRI or Cmi.
        /// </remarks>
        P = 1 << 15,

        /// <summary>
        /// PSP and P are different bits, 16 and 15.
        /// </summary>
        PSP = 1 << 16,

        /// <summary>
        /// Q | Special treatment: Cmi/Nfi/Nvaf, only Nvaf looks for this, and treats it like an NVAF only sample.
        /// </summary>
        Q = 1 << 17,

        R = 1 << 18,

        /// <summary>
        /// S is not included in any SitePurposeCategory mask.
        /// </summary>
        S = 1 << 19,

        /// <remarks>
        /// This can be a standalone site purpose. Or could also be with an NVAF.
        /// </remarks>
        T = 1 << 20,

        W = 1 << 21,

        Y = 1 << 22,

        Z = 1 << 23,

        /// <summary>
        /// XGO and XGV make up the GroundCall category.
        /// </summary>
        XGO = 1 << 24,

        XGV = 1 << 25,
    }
}
