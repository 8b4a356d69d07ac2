/*
 * Formats Newtonsoft.Json.Schema validation errors as multi-line text. Info writes the error's
 * eight fields through Message, then adds one block per direct child error; deeper descendants are
 * not visited.
 */
using System.Linq;
using System.Text;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using Newtonsoft.Json.Schema;

namespace SYDAFEN.BaseStation.DataTransfer.Validation
{
    public static class JsonValidationExtension
    {
        /// <summary>
        /// retrieves all error properties and their corresponding values and concatenates them into a single string.
        /// the direct child errors are appended as well.
        /// </summary>
        public static string Info(this ValidationError error)
        {
            var errorMessage = new StringBuilder(Message(error, "Error Type:{0}\r\nMessage:{1}\r\nPath:{2}\r\nSchema Id:{3}\r\nType:{4}\r\nValue:{5}\r\nLine:{6}\r\nLine Position:{7}\r\n"));

            // The "Child Errors:" heading is written only when at least one child exists.
            if (error.ChildErrors.Any())
            {
                errorMessage.AppendLine("Child Errors:");
                // ForEach here comes from the SYDAFEN extensions namespace; each child uses the
                // same layout, and AppendLine adds a line break after the template's own trailing
                // \r\n, leaving a blank line between blocks.
                error.ChildErrors.ForEach(childError =>
                {
                    errorMessage.AppendLine(Message(childError, "Error Type:{0}\r\nMessage:{1}\r\nPath:{2}\r\nSchema Id:{3}\r\nType:{4}\r\nValue:{5}\r\nLine:{6}\r\nLine Position:{7}\r\n"));
                });
            }

            // Ends the result with a line break so several Info strings joined together stay
            // separated.
            errorMessage.AppendLine(string.Empty);
            return errorMessage.ToString();
        }

        private static string Message(ValidationError error, string format)
        {
            // When Value is null, ?. makes the type name null too, and string.Format writes null
            // arguments as empty text, so the Type and Value lines come out blank.
            return string.Format(format, error.ErrorType, error.Message, error.Path, error.SchemaId, error.Value?.GetType().Name, error.Value, error.LineNumber, error.LinePosition);
        }
    }
}
