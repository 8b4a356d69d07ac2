/*
 * Fails a calibration call that has a shrub height but no crown closure percent, which mirrors the
 * cover-needs-height rule. With height set and cover null, the message is returned; with both
 * null, it passes.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class CalibrationCallShrubHeightNeedsCover : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string result;
            // Only a CalibrationCall instance is supported, because the cast throws otherwise.
            var grCall = (CalibrationCall)instance;
            if (grCall.ShrubHeight == null)
            {
                result = null;
            }
            else if (grCall.ShrubCrownClosurePercent != null)
            {
                result = null;
            }
            else
            {
                result = "Shrub needs Cover%.";
            }
            // A null result means both values are present or the height is absent.
            return result;
        }
    }
}
