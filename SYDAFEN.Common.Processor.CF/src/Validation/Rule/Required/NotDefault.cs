/*
 * Required-value rules. NotDefault fails when the property is null or equals the default of its
 * runtime type. NullableNotDefault lets null through and rewords a default-value failure.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    public class NotDefault : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            var result = property != null;
            object value = null;

            if (result)
            {
                // A boxed nullable reports its underlying type, so the default compared is, for
                // example, 0 for an int.
                var type = property.GetType();
                value = Reflector.ValueTypeDefault(type);
                // For an int property of 0, the default 0 equals the converted value, so result
                // becomes false.
                result &= !value.Equals(Convert.ChangeType(property, type, null));
            }

            // value stays null only when the property itself was null, which gives "Must be
            // entered."; a default value gives, for example, "cannot be 0."
            return result
                       ? null
                       : value == null ? "Must be entered." : string.Format("cannot be {0}.", value);
        }
    }

    public class NullableNotDefault : NotDefault
    {
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string message = null;

            // A null property skips the base check entirely, so message stays null and the rule
            // passes.
            RuleResult result = property == null ? null : base.Validate(data, instance, property);

            if (result != null)
            {
                // Only a base failure that carries a message is reworded, so 0 becomes "If
                // entered, cannot be 0."
                if (result.Message != null)
                {
                    message = string.Format("If entered, cannot be {0}.",
                                            Reflector.ValueTypeDefault(property.GetType()));
                }
            }
            return message;
        }
    }
}
