/*
 * Applies the StringLength check with minimum and maximum both set to the given length, but only
 * to a non-null string; a null or non-string property skips the check.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    public class NullableStringRequiredLength : StringLength
    {
        public NullableStringRequiredLength(int length) : base(length, length) { }

        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            string value = property as string;
            RuleResult result = value != null ? base.Validate(data, instance, value) : null;
            if (result != null)
            {
                // Any result from the base check gets this message, for example "length must be 3
                // or be null" for length 3.
                result.Message = $"length must be {Min} or be null";
            }
            return result;
        }
    }
}
