/*
 * Base rule that fails a struct property unless it equals the configured Value, compared with T's
 * Equals.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public abstract class Equals<T> : PropertyTRule<T>
        where T : struct
    {
        protected Equals(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // Property must be a boxed T for the unbox; FloatEquals(1.5f) on 2f gives "This must
            // be equal to 1.5."
            return ((T)property).Equals(Value) == false ? $"This must be equal to {Value}." : null;
        }
    }
}
