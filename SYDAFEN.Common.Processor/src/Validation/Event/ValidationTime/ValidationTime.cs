/*
 * Publishes validation timestamps through the event aggregator; Set sends the current local time
 * taken from DateTime.Now.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationTime
{
    public class ValidationTime : PayloadEvent<ValidationTimeEvent, DateTime?>, IValidationTime
    {
        public ValidationTime(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public void Set() => Publish(DateTime.Now);
    }
}
