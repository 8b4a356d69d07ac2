/*
 * Accepts a string property only if the supplied list contains it, compared ordinally and
 * case-sensitively. A non-string or null property is looked up as null.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    public class StringIsOneOf : PropertyRule
    {
        private readonly List<string> _values;

        public StringIsOneOf(List<string> values)
        {
            _values = values;
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string local = property as string;
            string result = !_values.Contains(local) ? "Invalid code." : null;
            return result;
        }
    }
}
