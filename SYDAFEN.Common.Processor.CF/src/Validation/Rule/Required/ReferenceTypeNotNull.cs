/*
 * Reports "must be entered." only when the property value is null; any non-null value, an empty
 * string included, passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    public class ReferenceTypeNotNull : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string msg = property == null ? "must be entered." : null;

            return (RuleResult)msg;
        }
    }
}
