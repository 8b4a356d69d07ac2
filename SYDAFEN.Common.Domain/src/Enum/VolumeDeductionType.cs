/*
 * Numbers the kinds of volume deduction from 0 to 27 without gaps. The enum is not marked as
 * flags, so each value stands for one kind on its own and is not meant to be combined as a bit
 * mask. The explicit numbers keep each member's value fixed even if members are reordered or new
 * ones are inserted.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    public enum VolumeDeductionType
    {
        BlindConk = 0,
        BrokenTop = 1,
        ButtRot = 2,
        ConicalCatFace = 3,
        CylindricalCatFace = 4,
        BoxCatFace = 5,
        PyramidalCatFace = 6,
        Conk = 7,
        Crook = 8,
        DeadTop = 9,
        Fork = 10,
        FrostCrack = 11,
        LargeRottenBranch = 12,
        RootRot = 13,
        SapRot = 14,
        ConicalScar = 15,
        CylindricalScar = 16,
        BoxScar = 17,
        ScarNonMeasureable = 18,
        Sounding = 19,
        Other = 20,
        ButtRottGuide = 21,
        DirectDeductionPercent = 22,
        NetFactor50 = 23,
        LogVsDeductLength = 24,
        ConicalVolume = 25,
        CylindricalVolume = 26,
        BoxVolume = 27
    }
}
