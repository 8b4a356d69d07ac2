/*
 * Runs the inherited code lookup check only when the property is a non-empty string. A null, empty
 * or non-string property skips the check and returns null.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code
{
    public class NullableCodeValid : CodeValid
    {
        public NullableCodeValid(string lookupSource)
            : base(lookupSource)
        {
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            var str = property as string;

            // `as string` yields null for non-string values, so these also skip the base check.
            var result = !string.IsNullOrEmpty(str) ? base.Validate(data, instance, str) : null;

            return result;
        }
    }
}
