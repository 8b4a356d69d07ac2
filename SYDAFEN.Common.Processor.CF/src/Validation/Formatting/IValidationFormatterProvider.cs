/*
 * Looks up a formatter by validation id; IsRegistered checks whether one exists.
 */
namespace SYDAFEN.Common.Processor.Validation.Formatting
{
    public interface IValidationFormatterProvider
    {
        IValidationFormatter this[string validationId] { get; }

        bool IsRegistered(string validationId);
    }
}
