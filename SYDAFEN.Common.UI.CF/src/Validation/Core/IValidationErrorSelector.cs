/*
 * Receives a ValidationResult and selects the error that the result describes.
 */
namespace SYDAFEN.Common.UI.Validation.Core
{
    using SYDAFEN.Common.Domain.Data;

    public interface IValidationErrorSelector
    {
        void SelectValidationError(ValidationResult validationResult);
    }
}
