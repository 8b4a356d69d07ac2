/*
 * Publishes a deletion notice that carries an instance's Guid. IsDeleted wraps the id in a
 * DeletedPayload and hands it to the inherited Publish, with DeletedEvent as the event type.
 */
namespace SYDAFEN.Common.Utility.EventAggregator.SelfTracking
{
    using System;
    using SYDAFEN.Common.Utility.EventAggregator.Core;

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

    public class DeletedEvent : PubSubEvent<DeletedPayload>
    {
    }

    public class DeletedPayload
    {
        public Guid InstanceId { get; set; }
    }
}
