/*
 * Converts between short string codes and ErrorType values in both directions. FromCode knows five
 * codes and falls back to None. ToCode uses the first letter of the enum name, except for the two
 * quality-assurance values.
 */
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Validation.Extension
{
  public static class ValidationTypeExtension
  {
    public static ErrorType FromCode(this string code)
    {
      // Any unmatched string, including null or a lowercase "e", stays None.
      var errorType = ErrorType.None;

      switch (code)
      {
        case "E":
          errorType = ErrorType.Error;
          break;
        case "F":
          errorType = ErrorType.Fatal;
          break;
        case "W":
          errorType = ErrorType.Warning;
          break;
        case "QA":
          errorType = ErrorType.QualityAssurance;
          break;
        case "QAT":
          errorType = ErrorType.QualityAssuranceTemporary;
          break;
      }

      return errorType;
    }

    public static string ToCode(this ErrorType errorType)
    {
      // Error gives "E", Fatal "F", Warning "W"; None gives "N", which FromCode maps back to None
      // through its fallback.
      var code = new string(errorType.ToString().ToCharArray(), 0, 1);
      //special handling since the enum name doesn't match the code
      if (errorType == ErrorType.QualityAssurance)
      {
        code = "QA";
      }
      else if (errorType == ErrorType.QualityAssuranceTemporary)
      {
        code = "QAT";
      }
      return code;
    }
  }
}
