/*
 * Lets a null property pass and otherwise applies the NotDefault check. Its failure is reworded to
 * "If entered, cannot be" followed by the default for the property's type.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    public class NullableNotDefault : NotDefault
    {
        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            string message = null;
            RuleResult result = property == null ? null : base.Validate(data, instance, property);
            // Only a base result carrying a message is reworded, so a value that passes NotDefault
            // returns null.
            if (result != null && result.Message != null)
            {
                message = $"If entered, cannot be {Reflector.ValueTypeDefault(property.GetType())}.";
            }
            return message;
        }
    }
}
