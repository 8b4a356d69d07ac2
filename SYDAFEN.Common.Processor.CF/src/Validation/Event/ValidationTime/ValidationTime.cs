/*
 * Each call to Set passes the current local time (DateTime.Now, not UTC) to the inherited Publish
 * as a nullable DateTime payload. The constructor only forwards the event aggregator to the base
 * class.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationTime
{
    public class ValidationTime : PayloadEvent<ValidationTimeEvent, DateTime?>, IValidationTime
    {
        #region Constructors and Destructors

        public ValidationTime(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }
        #endregion

        #region Public Methods and Operators

        public void Set()
        {
            Publish(DateTime.Now);
        }

        #endregion
    }
}
