/*
 * Base string equality rule that lets a null property pass and fails any other string that differs
 * from Value.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public abstract class NullableStringEquals : PropertyRule
    {
        protected NullableStringEquals(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string val = (string)property;

            string message = null;
            // String != compares ordinally and case-sensitively, so with Value "A" the property
            // "a" fails while null passes.
            if (val != null && Value != val)
            {
                message = $"This must be equal to {Value}.";
            }

            return message;
        }
    }
}
