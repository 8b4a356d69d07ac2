using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    /// <summary>
    /// Validates that a nullable value type property (int?, float? ...) has a value.
    /// </summary>
    public class ValueTypeNotNull<T> : PropertyRule where T : struct
    {
        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            // An empty entry is missing; any value, including the default, passes.
            return ((T?)property).HasValue ? null : "must be entered.";
        }
    }
}
