/*
 * Checks a property given as text. It is converted with ToString, and a null or empty value gets a
 * "numeric value must be entered" message. Unparsable text gets a "must be a valid numeric value"
 * message, and a parsed number goes through the inherited Range bounds check.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class StringIntRange : Range<int>
    {
        public StringIntRange(int min, int max, string name) : base(min, max, name) { }

        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }

        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            int intValue = 0;
            string message = null;
            string s = string.Empty;
            if (property != null)
            {
                s = property.ToString();
            }

            bool isStringEmpty = string.IsNullOrEmpty(s);
            // Example with bounds 1 to 10: "12" parses and gives "Is greater than 10.", while
            // "abc" and whitespace-only text fail to parse.
            if (string.IsNullOrEmpty(s) || int.TryParse(s, out intValue))
            {
                if (isStringEmpty)
                {
                    message = Name + " numeric value must be entered";
                }
                else
                {
                    message = base.Validate(data, instance, intValue).Message;
                }
            }
            else
            {
                message = Name + " must be a valid numeric value";
            }
            // A result object is built here every time, even when message is null.
            return new RuleResult(message, 0f);
        }
    }
}
