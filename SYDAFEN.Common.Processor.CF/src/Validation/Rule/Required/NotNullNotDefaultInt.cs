/*
 * Property rule for an int that must be present and non-zero. Null gives "must be entered." and 0
 * gives "cannot be 0."; every other value passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
  public class NotNullNotDefaultInt : PropertyRule
  {
    public override RuleResult Validate(ValidationData data, object instance, object property)
    {
      string message;
      if (property == null)
      {
        message = "must be entered.";
      }
      else
      {
        // The cast requires the boxed value to be an int.
        message = (int?)property == 0 ? "cannot be 0." : null;
      }

      return message;
    }
  }
}
