/*
 * Returns the names of a Type's self-tracking children.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Tracking
{
    public interface ISelfTrackingChildrenNames
    {
        IEnumerable<string> this[Type type] { get; }
    }
}
