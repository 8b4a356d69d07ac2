/*
 * Checks that a calibration call's bryoid cover, herb cover and shrub crown closure percents add
 * up to a value between 0 and 100. The rule returns an error message when they do not and null
 * when they do.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Extensions;

using ValidationRule = SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class CalibrationCallSumOfCoverPercentsValid : ValidationRule.InstanceRule
    {
        public override ValidationRule.RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            // Throws InvalidCastException if the rule is applied to any other type.
            CalibrationCall calibrationCall = (CalibrationCall)instance;
            // Missing values count as 0; e.g. 40 + 50 + 20 = 110 yields the message, while 40 +
            // null + 20 = 60 passes.
            int sum = (calibrationCall.BryoidCoverPercent ?? 0) + (calibrationCall.HerbCoverPercent ?? 0);
            sum += (calibrationCall.ShrubCrownClosurePercent ?? 0);
            string error = sum < 0 || sum > 100 ? string.Format("Shrub + Herb + Byroid cover, {0}%, is exceeds 100.", sum) : null;

            return error;
        }
    }
}
