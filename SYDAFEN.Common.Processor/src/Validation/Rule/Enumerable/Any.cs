/*
 * Requires a list property to have at least one entry.
 */
using System.Collections;

namespace SYDAFEN.Common.Processor.Validation.Rule.Enumerable
{
    public class Any : SYDAFEN.Common.Processor.Validation.Rule.Core.PropertyRule
    {
        public override Core.RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData data, object instance, object property)
        {
            var list = (IEnumerable)property;

            var msg = default(string);
            // A null property passes. The property must be an IEnumerable or the cast above
            // throws, and one MoveNext call is enough to tell an empty list from a non-empty one.
            if (list != null && !list.GetEnumerator().MoveNext())
            {
                msg = "Must have at least one entry.";
            }

            return msg;
        }
    }
}
