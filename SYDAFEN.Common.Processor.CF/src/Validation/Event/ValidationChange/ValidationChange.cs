/*
 * Publishes ValidationChangePayload events through the base PayloadEvent, one call per validation
 * result added or removed, with the Added flag telling subscribers which of the two happened.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.EventAggregator.Core;


namespace SYDAFEN.Common.Processor.Validation.Event.ValidationChange
{
    public class ValidationChange : PayloadEvent<ValidationChangeEvent, ValidationChangePayload>, IValidationChange
    {

        public ValidationChange(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {

        }

        public void Added(ValidationResult validationResult)
        {
            // Each call builds a new payload, so a later publish does not alter the object an
            // earlier one handed out.
            Publish(new ValidationChangePayload { ValidationResult = validationResult, Added = true });
        }

        public void Removed(ValidationResult validationResult)
        {
            // Same payload shape as Added, with Added false marking a removal.
            Publish(new ValidationChangePayload { ValidationResult = validationResult, Added = false });
        }
    }
}
