/*
 * Fails a string property that is null or empty, returning the bare message "is missing." with no
 * property name.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    using Core;
    using SYDAFEN.Common.Domain.Validation;

    public class StringNotEmpty : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            return string.IsNullOrEmpty((string)property) ? "is missing." : null;
        }
    }
}
