/*
 * Base lower-bound rule for struct properties; subclasses supply LessThan, and Validate maps its
 * outcome, or a missing value, to a message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum
{
    public abstract class Minimum<T> : PropertyTRule<T> 
        where T : struct
    {
        protected abstract bool LessThan(T value, T minimum);

        protected Minimum(T min)
        {
            Min = min;
        }

        public T Min { get; private set; }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            base.Validate(data, instance, property);
            // Unboxing to T? accepts a boxed T or null, and null gives "Must be entered."
            var value = (T?)property;

            string message = null;
            if (value.HasValue)
            {
                // A minimum of 5 and a value of 3 gives "Is less than 5."
                if (LessThan(value.Value, Min))
                {
                    message = $"Is less than {Min}.";
                }
            }
            else
            {
                message = $"Must be entered.";
            }

            return message;
        }
    }
}
