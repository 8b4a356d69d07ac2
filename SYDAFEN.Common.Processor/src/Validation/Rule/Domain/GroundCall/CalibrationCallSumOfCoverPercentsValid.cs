/*
 * Flags a calibration call whose bryoid, herb and shrub cover percentages add up to less than 0 or
 * more than 100; a missing percentage counts as 0, so 40, null and 70 sum to 110 and are flagged.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class CalibrationCallSumOfCoverPercentsValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var inst = (CalibrationCall) instance;
            var sumOfPercents = (inst.BryoidCoverPercent ?? 0) + (inst.HerbCoverPercent ?? 0) +
                                (inst.ShrubCrownClosurePercent ?? 0);

            return sumOfPercents < 0 || sumOfPercents > 100
                ? $"Shrub + Herb + Byroid cover, {sumOfPercents}%, is exceeds 100."
                : null;
        }
    }
}
