/*
 * Extends equality rules to nullable structs: a present value is unwrapped and checked by the base
 * equality rule, while a missing value always fails.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public abstract class NullableEquals<T> : Equals<T> where T : struct
    {
        protected NullableEquals(T value)
            : base(value)
        {
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            var value = (T?) property;

            // For an expected value of 5, a null property gives "This must be equal to 5."
            return value.HasValue
                ? base.Validate(data, instance, value.Value)
                : (RuleResult) string.Format("This must be equal to {0}.", Value);
        }
    }
}
