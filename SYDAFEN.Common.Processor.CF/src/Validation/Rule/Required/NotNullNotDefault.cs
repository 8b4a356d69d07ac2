/*
 * Rejects a property that is null or equal to its type's default as given by
 * Reflector.ValueTypeDefault. A Nullable<T> type is unwrapped to T before the default is fetched,
 * and the property is converted to that type so both sides of Equals share it. A null property
 * gives "must be entered.", and a default one gives "cannot be" followed by the default.
 */
#region
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using System;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    public class NotNullNotDefault : PropertyRule
    {
        #region Overrides of PropertyRule

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            var result = property != null;
            object value = null;
            Type type = null;

            if(result)
            {
                type = property.GetType();
                if(Reflector.IsGenericNullable(type))
                {
                    type = Reflector.GetGenericArgument(type);
                }
                value = Reflector.ValueTypeDefault(type);
                result = !value.Equals(Convert.ChangeType(property, type, null));
            }

            return result ? null : value == null
                ? "must be entered."
                : $"cannot be {value}.";
        }
        #endregion
    }
}
