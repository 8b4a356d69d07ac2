/*
 * Base for minimum-value rules on struct properties. Validate unboxes the property as a nullable
 * T, reports a missing value, and leaves the comparison with Min to the subclass's LessThan.
 * NullableMinimum only forwards its constructor argument.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum 
{
    using SYDAFEN.Common.Domain.Validation;
    using Core;
    using System;

    public abstract class Minimum<T> : PropertyTRule<T> where T : struct
    {
        protected Minimum(T min)
        {
            Min = min;
        }

        public T Min { get; private set; }

        protected abstract bool LessThan(T value, T minimum);

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            base.Validate(data, instance, property);

            // A null property unboxes to an empty T?, which gives "Must be entered." in
            // NullableMinimum subclasses as well.
            var value = (T?)property;
            string msg = null;

            if (value.HasValue)
            {
                bool result = LessThan(value.Value, Min);
                // Example: with Min 0.5 and a value of 0.2, LessThan is true and the message is
                // "Is less than 0.5."
                if (result)
                    msg = String.Format("Is less than {0}.", Min);
            }
            else
            {
                msg = "Must be entered.";
            }

            return (RuleResult)msg;
        }
    }

    public abstract class NullableMinimum<T> : Minimum<T> where T : struct
    {
        protected NullableMinimum(T minimum) : base(minimum) { }
    }
}
