/*
 * Defines two placeholder rules whose Validate returns null for any input. PropertyTRule<T> is an
 * abstract property rule, restricted to struct type arguments, and NoOpListRule is a concrete list
 * rule.
 */
using SYDAFEN.Common.Domain.Validation;
using System.Linq.Expressions;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public abstract class PropertyTRule<T> : PropertyRule where T : struct
    {
        public override RuleResult Validate(ValidationData data, object instance, object value) => null;

        protected PropertyTRule() { }
    }

    public class NoOpListRule : ListRule
    {
        /// <summary>
        /// Returning null for every list and item makes this rule always pass.
        /// </summary>
        public override RuleResult Validate(ValidationData data, System.Collections.Generic.IEnumerable<Utility.Tracking.ISelfTracking> enumerable, Utility.Tracking.ISelfTracking instance) => null;
    }
}
