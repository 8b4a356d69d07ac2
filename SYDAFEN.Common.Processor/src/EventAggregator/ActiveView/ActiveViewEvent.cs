/*
 * Pub-sub event type through which ActiveView publishes its ActiveViewPayload.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;


namespace SYDAFEN.Common.Processor.EventAggregator.ActiveView
{
    public class ActiveViewEvent : PubSubEvent<ActiveViewPayload>
    {
    }
}
