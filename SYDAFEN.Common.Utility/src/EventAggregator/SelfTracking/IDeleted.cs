/*
 * A deleted-payload event that also announces the deletion of one instance by its Guid.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.EventAggregator.SelfTracking
{
    public interface IDeleted : IPayloadEvent<DeletedEvent, DeletedPayload>, IDisposable
    {
        void IsDeleted(Guid InstanceId);
    }
}
