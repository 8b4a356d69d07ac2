/*
 * Range-checks an integer held as text. Validate turns the property into a string, removes spaces
 * and parses it. Empty or non-numeric input gets the "numeric value must be entered" message.
 * Otherwise the parsed number goes through the base range check, which uses strict comparisons.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class StringIntRange : Range<int>
    {
        public StringIntRange(int min, int max, string name) : base(min, max, name)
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

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            int parsed = 0;
            string message = null;
            string propertyString = string.Empty;
            if (property != null)
            {
                propertyString = property.ToString();
            }

            bool fail = string.IsNullOrEmpty(propertyString);
            if (!fail)
            {
                try
                {
                    // For example, "1 200" becomes 1200. int.Parse also throws for numbers outside
                    // the int range, and the catch treats those as non-numeric too.
                    parsed = int.Parse(propertyString.Replace(" ", string.Empty));
                }
                catch
                {
                    fail = true; // do not allow non-numerics
                    parsed = 0;
                }
            }

            if (fail)
            {
                message = Name + " numeric value must be entered";
            }
            else
            {
                message = base.Validate(data, instance, parsed).Message;
            }

            // Only the message is kept from the base result, and it is rewrapped with 0 as the
            // second argument.
            return new RuleResult(message, 0);
        }
    }
}
