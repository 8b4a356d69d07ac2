/*
 * Declares a PubSubEvent type whose payload carries a single instance Guid.
 */
namespace SYDAFEN.Common.Utility.EventAggregator.SelfTracking
{
    using System;

    using SYDAFEN.Common.Utility.EventAggregator.Core;

    public class DeletedPayload
    {

        public Guid InstanceId { get; set; }
    }

    public class DeletedEvent : PubSubEvent<DeletedPayload>
    {
    }
}
