/*
 * A flag set of plot kinds with one bit each, plus two masks that combine them.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    [Flags]
    public enum PlotCategory
    {
        AuxE = 1 << 0,
        AuxN = 1 << 1,
        AuxS = 1 << 2,
        AuxW = 1 << 3,
        ECO = 1 << 4,
        SM = 1 << 5,
        ST = 1 << 6,
        TD = 1 << 7,
        GC = 1 << 8,
        /// <summary>
        /// Holds all four auxiliary bits, so AND-ing a value with this mask is non-zero for any of
        /// AuxE through AuxW.
        /// </summary>
        AuxiliaryPlotCategory = PlotCategory.AuxE | PlotCategory.AuxN | PlotCategory.AuxS | PlotCategory.AuxW,
        /// <summary>
        /// Combines the auxiliary bits with GC and TD, which leaves ECO, SM and ST out.
        /// </summary>
        TreeCategories = PlotCategory.AuxiliaryPlotCategory | PlotCategory.GC | PlotCategory.TD
    }
}
