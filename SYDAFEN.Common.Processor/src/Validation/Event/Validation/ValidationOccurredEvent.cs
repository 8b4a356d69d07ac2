/*
 * Pub-sub event type whose payload is a single validation result.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.Validation
{
    public class ValidationOccurredEvent : PubSubEvent<Domain.Data.ValidationResult>
    {
    }
}
