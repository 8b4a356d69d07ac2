/*
 * Base range check for value types. The object property is unboxed to a nullable T, and a missing
 * value yields "Must be entered." An entered value is tested against Maximum and then Minimum
 * through two abstract comparisons that each subclass supplies. Null is returned when the value
 * lies within both bounds.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public abstract class Range<T> : PropertyTRule<T> where T : struct
    {
        private string _name;

        /// <summary>
        /// The maximum allowable value.
        /// </summary>
        public T Maximum { get; private set; }

        /// <summary>
        /// The minimum allowable value.
        /// </summary>
        public T Minimum { get; private set; }

        /// <summary>
        /// Returns an empty string rather than null when no name was given, so subclasses can
        /// concatenate it into messages.
        /// </summary>
        protected string Name
        {
            get
            {
                return _name ?? string.Empty;
            }
            private set
            {
                _name = value;
            }
        }

        protected Range(T minimum, T maximum, string name)
        {
            Minimum = minimum;
            Maximum = maximum;
            Name = name;
        }

        /// <summary>
        /// Determines if the specified value is greater than the Maximum or less than the Minimum.
        /// </summary>
        protected abstract bool GreaterThan(T value, T maximum);

        /// <summary>
        /// The comparisons are abstract because the struct constraint on T gives no generic &lt; or
        /// &gt; operator to use here.
        /// </summary>
        protected abstract bool LessThan(T value, T minimum);

        protected string Validate(T value)
        {
            string message = null;
            // The greater-than check is made first and wins when both checks hold.
            if (GreaterThan(value, Maximum))
            {
                message = string.Format("Is greater than {0}.", Maximum);
            }
            else if (LessThan(value, Minimum))
            {
                message = string.Format("Is less than {0}.", Minimum);
            }
            return message;
        }

        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            string message = null;
            // Unboxing works for a boxed T or for null; a boxed value of any other type throws
            // InvalidCastException.
            T? value = (T?)property;
            if (value.HasValue)
            {
                message = Validate(value.Value);
            }
            else
            {
                message = "Must be entered.";
            }
            return message;
        }
    }
}
