/*
 * Carries one validation result and whether it was added, true, or removed, false.
 */
using SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationChange
{
    public class ValidationChangePayload
    {
        public bool Added { get; set; }

        public ValidationResult ValidationResult { get; set; }
    }
}
