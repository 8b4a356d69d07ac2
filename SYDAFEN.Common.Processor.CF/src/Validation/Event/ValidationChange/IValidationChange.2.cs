using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationChange
{
    /// <summary>
    /// Subscribers learn of each result as it is added or removed, so calls should come in pairs
    /// for a result.
    /// </summary>
    public interface IValidationChange:IPayloadEvent<ValidationChangeEvent,ValidationChangePayload>,IDisposable
    {
        /// <summary>
        /// Mark that a validation result has been added.
        /// </summary>
        /// <param name="validationResult">A validation result.</param>
        void Added(ValidationResult validationResult);

        /// <summary>
        /// Mark that a validation result has been removed.
        /// </summary>
        /// <param name="validationResult">A validation result.</param>
        void Removed(ValidationResult validationResult);
    }
    
}
