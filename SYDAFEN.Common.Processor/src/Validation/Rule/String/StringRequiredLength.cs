/*
 * Requires a string of exactly the given length, with null also failing. Any result from the base
 * check gets a message naming the length.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    public class StringRequiredLength : StringLength
    {
        public StringRequiredLength(int length) : base(length, length) { }

        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            // A non-string property becomes null here, and the StringLength check reports it as
            // not entered before the message is replaced.
            string value = property as string;
            RuleResult result = base.Validate(data, instance, value);
            if (result != null)
            {
                result.Message = $"cannot be null, must be {Min} long";
            }
            return result;
        }
    }
}
