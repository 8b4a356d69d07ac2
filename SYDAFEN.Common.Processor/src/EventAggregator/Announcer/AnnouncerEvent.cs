/*
 * Pub-sub event type whose subscribers receive an AnnouncerPayload.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;


namespace SYDAFEN.Common.Processor.EventAggregator.Announcer
{
    public class AnnouncerEvent : PubSubEvent<AnnouncerPayload>
    {
    }
}
