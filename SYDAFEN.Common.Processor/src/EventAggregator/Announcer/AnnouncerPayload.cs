/*
 * Data carried by an AnnouncerEvent: a title, a message and an ErrorType.
 */
using SYDAFEN.Common.Domain.Enum;


namespace SYDAFEN.Common.Processor.EventAggregator.Announcer
{
    public class AnnouncerPayload
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public ErrorType ErrorType { get; set; }
    }
}
