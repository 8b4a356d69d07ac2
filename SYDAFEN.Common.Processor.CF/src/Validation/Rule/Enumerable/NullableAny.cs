using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Enumerable
{
    /// <summary>
    /// Performs a null check on the instance in addition to any() rule.
    /// </summary>
    public class NullableAny : Any
    {
        #region Overrides of Any

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // A null instance passes without running the Any check.
            var result = instance is not null
                ? base.Validate(data, instance, property)
                : null;

            return result;
        }
        #endregion
    }
}
