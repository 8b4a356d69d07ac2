using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationTime
{
    /// <summary>
    /// The payload is nullable, so null can mean no validation has run yet.
    /// </summary>
    public interface IValidationTime:IPayloadEvent<ValidationTimeEvent,DateTime?>,IDisposable
    {
        /// <summary>
        /// Mark the current time as the last validation time
        /// </summary>
        void Set();
    }
}
