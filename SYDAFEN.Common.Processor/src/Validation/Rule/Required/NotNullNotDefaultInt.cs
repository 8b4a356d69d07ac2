/*
 * Int-only variant that rejects null with "must be entered." and 0 with "cannot be 0."
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    public class NotNullNotDefaultInt : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            // The property must be a boxed int; any other type makes the as-cast yield null and
            // .Value throw.
            return (property == null ? "must be entered." :
                    (property as int?).Value == 0 ? "cannot be 0." :
                    null);
        }
    }
}
