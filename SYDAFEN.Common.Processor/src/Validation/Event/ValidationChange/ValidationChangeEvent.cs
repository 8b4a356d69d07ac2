/*
 * Pub-sub event type whose payload is a validation change payload.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationChange
{
    public class ValidationChangeEvent : PubSubEvent<ValidationChangePayload>
    {
    }
}
