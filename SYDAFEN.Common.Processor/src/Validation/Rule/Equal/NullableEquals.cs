/*
 * Equality rule for nullable struct properties that fails a missing value and otherwise defers to
 * Equals<T>.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public abstract class NullableEquals<T> : Equals<T>
        where T : struct
    {
        protected NullableEquals(T value) : base(value)
        {
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            T? val = (T?)property;

            // Null fails with the same message a mismatch would give.
            if (val.HasValue == false)
            {
                return $"This must be equal to {Value}.";
            }

            // Passes the unwrapped value, so the base unboxes a plain T.
            return base.Validate(data, instance, val.Value);
        }
    }
}
