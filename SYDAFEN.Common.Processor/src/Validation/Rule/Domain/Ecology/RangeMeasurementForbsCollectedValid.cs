/*
 * Reports a range measurement whose forbs-collected flag is true while no forbs weight is
 * recorded. Every other case returns null.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class RangeMeasurementForbsCollectedValid : InstanceRule
    {
        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var rangeMeasurement = (RangeMeasurement) instance;

            // The weight is only examined when the flag is true, so a weight recorded without
            // collection is not flagged.
            if (rangeMeasurement.ForbsCollected.IsTrue() && !rangeMeasurement.ForbsWeight.HasValue)
            {
                return "Forbs collected but missing the weight.";
            }

            return null;
        }

        #endregion
    }
}
