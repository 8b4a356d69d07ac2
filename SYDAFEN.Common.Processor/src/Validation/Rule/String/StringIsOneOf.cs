/*
 * Accepts a property only when it is a string found in the list given to the constructor;
 * otherwise it returns "Invalid code."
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
            // The list is kept by reference, so later changes to it change what the rule accepts.
            _values = values;
        }

        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            string code = property as string;
            // Contains uses ordinal, case-sensitive string equality, so with values "A" and "B"
            // the code "a" fails; a non-string property becomes null.
            return _values.Contains(code) ? null :
                                            "Invalid code.";
        }
    }
}
