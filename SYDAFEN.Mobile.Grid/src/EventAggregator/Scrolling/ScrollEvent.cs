/*
 * Publish/subscribe event type that carries a ScrollPayload through the event aggregator.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Mobile.Grid.EventAggregator.Scrolling
{
    public class ScrollEvent : PubSubEvent<ScrollPayload>
    {
    }
}
