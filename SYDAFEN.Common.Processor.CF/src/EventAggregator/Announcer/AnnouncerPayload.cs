using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.EventAggregator.Announcer
{
    /// <summary>
    /// Data to pass on event to provide notifications to users.
    /// </summary>
    public class AnnouncerPayload
    {
        /// <summary>
        /// Message Level.
        /// </summary>
        public ErrorType ErrorType { get; set; }

        /// <summary>
        /// Message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Title.
        /// </summary>
        public string Title { get; set; }
    }
}
