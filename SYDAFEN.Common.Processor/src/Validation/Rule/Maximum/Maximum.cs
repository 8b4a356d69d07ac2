/*
 * Base upper-bound rule for struct properties; subclasses supply the GreaterThan comparison and
 * Validate turns its outcome into a message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
    public abstract class Maximum<T> : PropertyTRule<T> 
        where T : struct
    {
        protected abstract bool GreaterThan(T value, T maximum);

        protected Maximum(T max)
        {
            Max = max;
        }

        public T Max { get; private set; }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // Unboxing to T? accepts a boxed T or null, and null leads to "Must be entered."
            var value = (T?)property;

            string message = null;
            if (value.HasValue)
            {
                // A limit of 10 and a value of 12.5 gives "Is greater than 10."
                if (GreaterThan(value.Value, Max))
                {
                    message = $"Is greater than {Max}.";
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
