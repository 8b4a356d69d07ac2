/*
 * Event that, when IsDeleted is called, publishes a DeletedPayload holding the given instance id
 * through its payload-event base.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.EventAggregator.SelfTracking
{
    public class Deleted : PayloadEvent<DeletedEvent, DeletedPayload>, IDeleted
    {
        public Deleted(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        public void IsDeleted(Guid instanceId)
        {
            Publish(new DeletedPayload { InstanceId = instanceId });
        }
    }
}
