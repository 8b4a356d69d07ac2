/*
 * Fails a string property unless it equals Value under ordinal, case-sensitive comparison, where
 * two nulls count as equal. The constructor is protected, so only subclasses set Value.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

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
            string local = (string)property;

            string result = local != Value ? string.Format("This must be equal to {0}.", Value) : null;

            return result;
        }
    }
}
