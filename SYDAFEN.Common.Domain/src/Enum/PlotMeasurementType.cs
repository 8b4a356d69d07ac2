/*
 * A flag set of measurement types with one bit each, from bit 0 to bit 19. Any mix of them fits in
 * an int.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    [Flags]
    public enum PlotMeasurementType
    {
        AuxE = 1 << 0,
        AuxN = 1 << 1,
        AuxS = 1 << 2,
        AuxW = 1 << 3,
        CWD = 1 << 4,
        ECO = 1 << 5,
        HAM = 1 << 6,
        RS = 1 << 7,
        SH = 1 << 8,
        SD = 1 << 9,
        SFA = 1 << 10,
        SHRUBT = 1 << 11,
        SI = 1 << 12,
        SLTT = 1 << 13,
        SS = 1 << 14,
        SURFS = 1 << 15,
        STUMPT = 1 << 16,
        SWD = 1 << 17,
        TAS = 1 << 18,
        TM = 1 << 19
    }
}
