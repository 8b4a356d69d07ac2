/*
 * Declares the pub-sub event type whose payload is a handheld change notification.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.BaseStation.Proxy.Handheld.Rapi.Event
{

    public class HandheldChanged : PubSubEvent<HandheldChangeInfo>
    {
    }
}
