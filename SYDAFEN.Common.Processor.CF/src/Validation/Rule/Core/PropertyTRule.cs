/*
 * Generic base for property rules over a value type T; its Validate returns null until a subclass
 * such as Range<T> overrides it.
 */
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public abstract class PropertyTRule<T> : PropertyRule where T : struct
    {
        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            return null;
        }
    }
}
