/*
 * Indexes visits from Current at zero through Previous and Oldest, with None last at three.
 */
using System;

namespace SYDAFEN.Common.Domain.Enum
{
    public enum SiteVisitSequence
    {
        Current = 0,
        Previous = 1,
        Oldest = 2,
        None = 3
    }
}
