/*
 * Rejects a null property with "must be entered." and rejects a value equal to its type's default
 * with a "cannot be" message naming that default.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    public class NotNullNotDefault : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            bool isValid = property != null;
            object defaultValue = null;
            if (isValid)
            {
                Type type = property.GetType();
                // For a generic Nullable type, the argument type is used, so the default compared
                // is that of the underlying value type.
                if (Reflector.IsGenericNullable(type))
                {
                    type = Reflector.GetGenericArgument(type);
                }
                defaultValue = Reflector.ValueTypeDefault(type);
                isValid = !defaultValue.Equals(Convert.ChangeType(property, type));
            }
            return isValid ? null : 
                   defaultValue == null ? "must be entered." : 
                                          $"cannot be {defaultValue}.";
        }
    }
}
