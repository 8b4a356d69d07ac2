/*
 * Converts between error types and their short text codes, in both directions.
 */
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Validation.Extension
{
    public static class ValidationTypeExtension
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so null, lowercase or unknown codes such as "e" or
        /// "X" fall through to ErrorType.None.
        /// </summary>
        public static ErrorType FromCode(this string code)
        {
            var type = ErrorType.None;
            switch (code)
            {
                case "E":
                    type = ErrorType.Error;
                    break;
                case "F":
                    type = ErrorType.Fatal;
                    break;
                case "W":
                    type = ErrorType.Warning;
                    break;
                case "QA":
                    type = ErrorType.QualityAssurance;
                    break;
                case "QAT":
                    type = ErrorType.QaTotalScore;
                    break;
            }

            return type;
        }

        public static string ToCode(this ErrorType errorType)
        {
            // Takes the first letter of the enum name, so Warning gives "W" and Fatal gives "F".
            // None gives "N", which FromCode maps back to None only through its default.
            var code = new string(errorType.ToString().ToCharArray(), 0, 1);
            // QualityAssurance and QaTotalScore would both give "Q", so they get distinct codes
            // that FromCode reverses.
            switch (errorType)
            {
                case ErrorType.QualityAssurance:
                    code = "QA";
                    break;

                case ErrorType.QaTotalScore:
                    code = "QAT";
                    break;
            }

            return code;
        }
    }
}
