/*
 * A list rule whose Validate returns null for any data, list and instance, so it never yields a
 * message or result object.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    public class NoOpListRule : ListRule
    {
        #region Public Methods and Operators

        public override RuleResult Validate(
            ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            return null;
        }

        #endregion
    }
}
