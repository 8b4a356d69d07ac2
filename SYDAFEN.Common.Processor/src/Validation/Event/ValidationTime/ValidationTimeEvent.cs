/*
 * Pub-sub event type whose payload is a nullable timestamp.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationTime
{
    public class ValidationTimeEvent : PubSubEvent<DateTime?>
    {
    }
}
