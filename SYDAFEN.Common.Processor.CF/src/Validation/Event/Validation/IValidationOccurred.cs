/*
 * Event contract that carries a ValidationResult payload through the event aggregator; it is
 * disposable, and Clear drops all validations.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.Validation
{
    public interface IValidationOccurred : IPayloadEvent<ValidationOccurredEvent, ValidationResult>, IDisposable
    {
        /// <summary>
        ///  Clear all the validations.
        /// </summary>
        void Clear();
    }

   
}
