/*
 * Requires a string of one exact length by setting the minimum and maximum to the same value. When
 * the base length check fails, it rewrites the message to state that length.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    public class StringRequiredLength : StringLength
    {
        public StringRequiredLength(int length) : base(length, length) { }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // Any property that is not a string reaches the base check as null.
            var value = property as string;

            var result = base.Validate(data, instance, value);

            if (result != null)
            {
                // Min equals the required length, so for example a length of 3 yields "cannot be
                // null, must be 3 long".
                result.Message = string.Format("cannot be null, must be {0} long", Min);
            }

            return result;
        }
    }
}
