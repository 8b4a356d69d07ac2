/*
 * Builds a status payload with a message, an optional title and a severity level, and passes it to
 * the inherited Publish so that it goes out through the event aggregator given to the constructor.
 * There are four severities (error, fatal, information and warning), and each has two overloads.
 * The one-argument overload leaves Title unset. The two-argument overload also fills Title. The
 * class keeps no state of its own, so calls can be made in any order and each call publishes
 * exactly one payload.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.EventAggregator.Announcer
{
    public class Announcer : PayloadEvent<AnnouncerEvent, AnnouncerPayload>, IAnnouncer
    {
        /// <summary>
        /// The aggregator goes straight to the PayloadEvent base, which owns publishing.
        /// </summary>
        public Announcer(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public void Error(string message)
        {
            // Title is not assigned here, so the payload keeps the property's default value for
            // it.
            var payload = new AnnouncerPayload
            {
                Message = message,
                ErrorType = ErrorType.Error
            };
            Publish(payload);
        }

        public void Error(string message, string title)
        {
            var payload = new AnnouncerPayload
            {
                Message = message,
                Title = title,
                ErrorType = ErrorType.Error
            };
            Publish(payload);
        }

        public void Fatal(string message)
        {
            var payload = new AnnouncerPayload
            {
                Message = message,
                ErrorType = ErrorType.Fatal
            };
            Publish(payload);
        }

        public void Fatal(string message, string title)
        {
            var payload = new AnnouncerPayload
            {
                Message = message,
                Title = title,
                ErrorType = ErrorType.Fatal
            };
            Publish(payload);
        }

        public void Inform(string message)
        {
            // The lowercase information member is the one used for both Inform overloads, as the
            // enum declares it.
            var payload = new AnnouncerPayload
            {
                Message = message,
                ErrorType = ErrorType.information
            };
            Publish(payload);
        }

        public void Inform(string message, string title)
        {
            var payload = new AnnouncerPayload
            {
                Message = message,
                Title = title,
                ErrorType = ErrorType.information
            };
            Publish(payload);
        }

        public void Warn(string message)
        {
            var payload = new AnnouncerPayload
            {
                Message = message,
                ErrorType = ErrorType.Warning
            };
            Publish(payload);
        }

        public void Warn(string message, string title)
        {
            var payload = new AnnouncerPayload
            {
                Message = message,
                Title = title,
                ErrorType = ErrorType.Warning
            };
            Publish(payload);
        }
    }
}
