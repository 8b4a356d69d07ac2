/*
 * Declares publishing of validation result additions and removals through the event aggregator.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationChange
{
    public interface IValidationChange : IPayloadEvent<ValidationChangeEvent, ValidationChangePayload>
    {
        void Added(ValidationResult validationResult);
        void Removed(ValidationResult validationResult);
        /// <summary>
        /// Hides the inherited Dispose of the same signature.
        /// </summary>
        new void Dispose();


    }
}
