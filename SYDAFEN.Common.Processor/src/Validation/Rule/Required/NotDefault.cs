/*
 * Rejects a property that is null or that equals the value Reflector.ValueTypeDefault returns for
 * its runtime type.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    /// <summary>
    /// Validates that the specified property is not the defaulted value ex. for int = 0.
    /// </summary>
    public class NotDefault : PropertyRule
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
                defaultValue = Reflector.ValueTypeDefault(type);
                // ChangeType to the property's own type keeps the same value, so the comparison is
                // between the value and that default.
                isValid = !defaultValue.Equals(Convert.ChangeType(property, type));
            }
            // defaultValue stays null when property was null, which selects "Must be entered.";
            // otherwise the message names the default.
            return isValid ? null : 
                   defaultValue == null ? "Must be entered." :
                                          $"cannot be {defaultValue}.";
        }
    }
}
