/*
 * A property rule that never reports a violation, because Validate returns null for every input.
 */
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public class NoOpPropertyRule : PropertyRule
    {
        #region IRule

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            return null;
        }

        #endregion
    }
}
