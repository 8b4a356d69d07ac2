/*
 * Announces that a validation result was added or removed. Added and Removed each publish a new
 * payload that wraps the given result. They differ only in its Added flag, true or false, so
 * subscribers tell the two apart by that flag.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationChange
{
    public class ValidationChange : PayloadEvent<ValidationChangeEvent, ValidationChangePayload>, IValidationChange
    {
        public ValidationChange(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public void Added(Domain.Data.ValidationResult validationResult) => Publish(new ValidationChangePayload
        {
            ValidationResult = validationResult,
            Added = true
        });

        public void Removed(Domain.Data.ValidationResult validationResult) => Publish(new ValidationChangePayload
        {
            ValidationResult = validationResult,
            Added = false
        });
    }
}
