/*
 * Publishes validation results through the event aggregator. Clear publishes a null payload, so
 * subscribers receive null rather than a result.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.Validation
{
    public class ValidationOccurred : PayloadEvent<ValidationOccurredEvent, ValidationResult>, IValidationOccurred
    {
        public ValidationOccurred(IEventAggregator eventAggregator) : base(eventAggregator){} 

        public void Clear()
        {
            Publish(null);
        }
    }
}
