using SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.UI.Validation.Core
{
    /// <summary>
    /// Selects ValidationError for a Control.
    /// </summary>
    public interface IValidationErrorSelector
    {
        /// <summary>
        /// Takes the whole validation result, so the implementer picks which error to show.
        /// </summary>
        void SelectValidationError( ValidationResult validationResult );
    }
}
