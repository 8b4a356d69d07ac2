/*
 * Requires a collection property to have at least one entry. A null property passes.
 */
using System.Collections;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Enumerable
{
   public class Any : PropertyRule
   {
      public override RuleResult Validate(ValidationData data, object instance, object property)
      {
         IEnumerable enumerable = (IEnumerable)property;
         var exists = enumerable != null;
         string msg = null;
         // A single MoveNext is enough to tell whether the sequence is empty, so it is never fully
         // enumerated.
         if (exists && !enumerable.GetEnumerator().MoveNext())
         {
            msg = "Must have at least one entry.";
         }

         return msg;
      }
   }
}
