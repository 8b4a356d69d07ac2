/*
 * Fails a calibration call that has a shrub crown closure percent but no shrub height. Its mirror
 * rule enforces the opposite direction, so together they require both values or neither.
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
            string result;
            // The direct cast throws if the rule is attached to anything other than a
            // CalibrationCall.
            var grCall = (CalibrationCall)instance;
            if (grCall.ShrubCrownClosurePercent == null)
            {
                result = null;
            }
            else if (grCall.ShrubHeight != null)
            {
                result = null;
            }
            else
            {
                result = "Shrub Needs Height.";
            }
            // The string becomes the RuleResult through an implicit conversion; it is null when
            // the check passes.
            return result;
        }
    }
}
