/*
 * Pub-sub event type whose payload is an AnnouncerPayload; it declares nothing further.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.EventAggregator.Announcer {
  public class AnnouncerEvent : PubSubEvent<AnnouncerPayload> {
  }
}
