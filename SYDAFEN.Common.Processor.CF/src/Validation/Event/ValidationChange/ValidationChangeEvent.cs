/*
 * Event type that carries ValidationChangePayload through the PubSubEvent subscription mechanism.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationChange
{
    public class ValidationChangeEvent : PubSubEvent<ValidationChangePayload>
    {

    }
}
