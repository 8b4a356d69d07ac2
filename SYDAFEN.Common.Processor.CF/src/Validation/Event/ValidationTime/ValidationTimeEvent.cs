/*
 * Publish-subscribe event carrying a nullable DateTime, so subscribers may receive null.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationTime
{
    public class ValidationTimeEvent:PubSubEvent<DateTime?>
    {
    }
}
