/*
 * Exposes a set of instance Guids and a membership test on them.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Tracking
{
    public interface IInstanceIds
    {
        IEnumerable<Guid> InstanceIds { get; }
        bool Contains(Guid instanceId);
    }
}
