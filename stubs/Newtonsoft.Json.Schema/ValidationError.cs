// Stand-in for Newtonsoft.Json.Schema.ValidationError: one schema error, made from an NJsonSchema error
// (its kind, message, path, line, the offending value and, for errors in sub-schemas, the child errors).

using System.Collections.Generic;
using System.Linq;
using NJsonSchema.Validation;

namespace Newtonsoft.Json.Schema
{
    public class ValidationError
    {
        internal ValidationError(NJsonSchema.Validation.ValidationError error)
        {
            // ErrorType is NJsonSchema's ValidationErrorKind in this stub, not Json.NET Schema's
            // ErrorType enum, and Message is built from the kind and property rather than in the
            // library's own wording.
            ErrorType = error.Kind;
            Path = error.Path != null && error.Path.StartsWith("#/") ? error.Path.Substring(2) : error.Path;
            Message = error.Property == null ? $"{error.Kind} at '{Path}'." : $"{error.Kind}: property '{error.Property}' at '{Path}'.";
            SchemaId = error.Schema?.Id;
            Value = (error.Token as Linq.JValue)?.Value;
            LineNumber = error.LineNumber;
            LinePosition = error.LinePosition;
            ChildErrors = (error as ChildSchemaValidationError)?.Errors.SelectMany(e => e.Value).Select(e => new ValidationError(e)).ToList()
                ?? new List<ValidationError>();
        }

        public ValidationErrorKind ErrorType { get; }
        public string Message { get; }
        public string Path { get; }
        public string SchemaId { get; }
        public object Value { get; }
        public int LineNumber { get; }
        public int LinePosition { get; }
        public IList<ValidationError> ChildErrors { get; }
    }

    public delegate void SchemaValidationEventHandler(object sender, SchemaValidationEventArgs e);

    public class SchemaValidationEventArgs : System.EventArgs
    {
        internal SchemaValidationEventArgs(ValidationError error)
        {
            ValidationError = error;
        }

        public ValidationError ValidationError { get; }
        public string Message => ValidationError.Message;
        public string Path => ValidationError.Path;
    }
}
