/*
 * Holds a domain validation result together with a settable Added flag in one payload object.
 */
namespace SYDAFEN.Common.Processor.Validation.Event.ValidationChange
{
    public class ValidationChangePayload
    {
        #region Public Properties

        public bool Added { get; set; }

        public Domain.Data.ValidationResult ValidationResult { get; set; }

        
        #endregion
    }
}
