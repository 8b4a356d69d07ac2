/*
 * A self-tracking collection of Id-tracked items that exposes the Guids of its instances.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Tracking
{
    public interface IIdSelfTrackingCollection<T> : ISelfTrackingCollection<T>
        where T : IIdSelfTracking
    {
        IEnumerable<Guid> InstanceIds { get; }
    }
}
