/*
 * Range checks for nullable value-type properties. Range<T> stores the bounds and a name, and
 * derived classes supply the GreaterThan and LessThan comparisons. The object overload unboxes the
 * property to T?, requires a value, and then tests the maximum before the minimum.
 * NullablePercentRange compares ints against a caller-given minimum and a fixed maximum of 100.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public abstract class Range<T> : PropertyTRule<T> where T : struct
    {
        string _name;

        protected abstract bool GreaterThan(T value, T maximum);

        protected abstract bool LessThan(T value, T minimum);

        protected Range(T minimum, T maximum, string name)
        {
            Minimum = minimum;
            Maximum = maximum;
            Name = name;
        }

        public T Maximum { get; private set; }

        public T Minimum { get; private set; }

        protected string Name
        {
            // Reads as an empty string when no name was given.
            get { return _name ?? string.Empty; }
            private set { _name = value; }
        }

        protected string Validate(T value)
        {
            string message = null;
            bool tooBig = GreaterThan(value, Maximum);

            // The maximum is tested first, so only one message is produced; with
            // NullablePercentRange(0, ...), 120 gives "Is greater than 100." and -5 gives "Is less
            // than 0."
            if (tooBig)
            {
                message = string.Format("Is greater than {0}.", Maximum);
            }
            else if (LessThan(value, Minimum))
            {
                message = string.Format("Is less than {0}.", Minimum);
            }

            return message;
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string message = null;

            // A null property yields a T? without a value; a boxed value of any type other than T
            // throws InvalidCastException.
            T? value = (T?)property;

            if (value.HasValue)
            {
                message = Validate(value.Value);
            }
            else
            {
                // A missing value fails even in NullableRange, which adds nothing to Range<T>
                // beyond passing the bounds and name through.
                message = "Must be entered.";
            }

            return message;
        }
    }

    public abstract class NullableRange<T> : Range<T> where T : struct
    {
        protected NullableRange(T minimum, T maximum, string name) : base(minimum, maximum, name)
        {
        }
    }

    public class NullablePercentRange : NullableRange<int>
    {
        public NullablePercentRange(int min, string name) : base(min, 100, name)
        {
        }

        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }
    }
}
