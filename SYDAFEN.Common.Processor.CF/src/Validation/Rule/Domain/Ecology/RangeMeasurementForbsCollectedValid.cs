/*
 * Flags a range measurement that marks forbs as collected but has no forbs weight; the message
 * string is returned as the rule result, otherwise null.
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
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var measurement = (RangeMeasurement) instance;

            // Only this pairing fails; a weight recorded without the collected flag returns null.
            return measurement.ForbsCollected.IsTrue() && !measurement.ForbsWeight.HasValue
                ? "Forbs collected but missing the weight."
                : null;
        }
    }
}
