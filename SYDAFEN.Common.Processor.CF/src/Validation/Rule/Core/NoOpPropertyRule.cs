/*
 * Property rule that accepts any value.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.DomainObject;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    /// <summary>
    /// Property rule that performs no validation
    /// </summary>
    public class NoOpPropertyRule : PropertyRule
    {
        #region Overrides

        /// <summary>
        /// Ignores the data, instance and value and returns null instead of a RuleResult.
        /// </summary>
        public override RuleResult Validate(ValidationData data, Object instance, object value)
        {
            return null;
        }

        #endregion

        #region Constructor

        public NoOpPropertyRule() { }
        #endregion
    }
}
