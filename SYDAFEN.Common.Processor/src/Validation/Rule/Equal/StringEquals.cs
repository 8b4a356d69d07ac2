/*
 * String equality rule where null is compared like any other value, passing only when Value is
 * also null.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public class StringEquals : PropertyRule
    {
        protected StringEquals(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // With Value "A", a property of "a" or null gets the message and "A" gets null.
            return (string)property != Value ? $"This must be equal to {Value}." : null;
        }
    }
}
