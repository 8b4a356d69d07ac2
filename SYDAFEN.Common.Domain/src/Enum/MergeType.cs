/*
 * A flag set of data groups to merge, where None means no bits are set.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    [Flags]
    public enum MergeType
    {
        None = 0,
        Trees = 1 << 0,
        Ecology = 1 << 1,
        CoarseWoodyDebris = 1 << 2
    }
}
