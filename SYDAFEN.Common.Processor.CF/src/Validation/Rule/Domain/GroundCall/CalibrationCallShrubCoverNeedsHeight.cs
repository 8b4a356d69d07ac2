/*
 * Flags a calibration call that records a shrub crown closure percent without a shrub height. In
 * that case it returns the message text; otherwise it returns null.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class CalibrationCallShrubCoverNeedsHeight : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // The direct cast throws InvalidCastException if the instance is not a
            // CalibrationCall.
            var cc = (CalibrationCall)instance;
            var result = cc.ShrubCrownClosurePercent.HasValue && !cc.ShrubHeight.HasValue
                    ? "Shrub Needs Height."
                    : null;

            return result;
        }
    }
}
