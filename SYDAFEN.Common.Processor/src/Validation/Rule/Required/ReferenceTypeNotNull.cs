using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    /// <summary>
    /// Validates that the specified property is not null.
    /// This is for reference type properties, string, dynamic, etc.
    /// For nullable value type properties, i.e. int?, bool?, probably should use the dedicated
    /// HasValue rule.
    /// </summary>
    public class ReferenceTypeNotNull : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            // Any non-null value passes, including an empty string.
            return property == null ? "must be entered." : null;
        }
    }
}
