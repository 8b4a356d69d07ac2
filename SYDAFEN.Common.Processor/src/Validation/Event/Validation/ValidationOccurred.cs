/*
 * Publishes validation results to subscribers through the event aggregator; Clear publishes a null
 * payload in place of a result.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.Validation
{
    public class ValidationOccurred : PayloadEvent<ValidationOccurredEvent, Domain.Data.ValidationResult>, IValidationOccurred
    {
        public ValidationOccurred(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public void Clear() => Publish(null);
    }
}
