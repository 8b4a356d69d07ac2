/*
 * Required-text rule whose message is null when the string counts as entered.
 */
using System.Linq;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
   public class RequiredString: PropertyRule
   {
      public RequiredString( bool allowEmptyStrings )
      {
         AllowEmptyStrings = allowEmptyStrings;
      }

      protected bool AllowEmptyStrings { get; set; }

      public override RuleResult Validate(ValidationData data, object instance, object property)
      {
         var value = (string)property;
         // Null always fails, and "" fails only when AllowEmptyStrings is false; whitespace such
         // as " " passes because Any() sees a character.
         string message = ( value == null || ( !AllowEmptyStrings && !value.Any() ) )
                             ? "must be entered."
                             : null;
         return message;
      }
   }
}
