/*
 * Requires a string to have exactly the given length or be null. The length is passed to the base
 * length rule as both its minimum and maximum. A null or non-string property skips the check and
 * returns null.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    public class NullableStringRequiredLength : StringLength
    {
        public NullableStringRequiredLength(int length)
            : base(length, length)
        {
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string local = property as string;
            RuleResult result = local != null ? base.Validate(data, instance, local) : (RuleResult)null;
            if (result != null)
            {
                // Replaces any message from the base rule with one that states the required
                // length.
                result.Message = string.Format("length must be {0} or be null", Min);
            }
            return result;
        }
    }
}
