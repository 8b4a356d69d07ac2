/*
 * Turns each announcement into a new AnnouncerPayload and passes it to Publish from the
 * PayloadEvent base class. The method name picks the severity: Inform sets None, Warn sets
 * Warning, Error sets Error and Fatal sets Fatal. Each method is a pair of overloads that differ
 * only in whether Title is set.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;


namespace SYDAFEN.Common.Processor.EventAggregator.Announcer
{
    /// <summary>
    /// Wraps a message and its severity in a payload and publishes it. Overloads without a title
    /// leave Title null.
    /// </summary>
    public class Announcer : PayloadEvent<AnnouncerEvent, AnnouncerPayload>, IAnnouncer
    {
        /// <summary>
        /// The aggregator is handed only to the base constructor, and this class keeps no fields,
        /// so calls do not depend on each other or on their order.
        /// </summary>
        public Announcer(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public void Error(string message)
        {
            var payload = new AnnouncerPayload { Message = message, ErrorType = Domain.Enum.ErrorType.Error };
            // Each call builds a fresh payload, so no payload object is shared between two
            // publishes.
            Publish(payload);
        }

        public void Error(string message, string title)
        {
            var payload = new AnnouncerPayload { Message = message, Title = title, ErrorType = Domain.Enum.ErrorType.Error };
            Publish(payload);
        }

        public void Fatal(string message)
        {
            var payload = new AnnouncerPayload { Message = message, ErrorType = Domain.Enum.ErrorType.Fatal };
            Publish(payload);
        }

        public void Fatal(string message, string title)
        {
            var payload = new AnnouncerPayload { Message = message, Title = title, ErrorType = Domain.Enum.ErrorType.Fatal };
            Publish(payload);
        }

        public void Inform(string message)
        {
            // Informational messages use ErrorType.None rather than a severity of their own.
            var payload = new AnnouncerPayload { Message = message, ErrorType = Domain.Enum.ErrorType.None };
            Publish(payload);
        }

        public void Inform(string message, string title)
        {
            var payload = new AnnouncerPayload { Message = message, Title = title, ErrorType = Domain.Enum.ErrorType.None };
            Publish(payload);
        }

        public void Warn(string message)
        {
            var payload = new AnnouncerPayload { Message = message, ErrorType = Domain.Enum.ErrorType.Warning };
            Publish(payload);
        }

        public void Warn(string message, string title)
        {
            var payload = new AnnouncerPayload { Message = message, Title = title, ErrorType = Domain.Enum.ErrorType.Warning };
            Publish(payload);
        }
    }
}
