/*
 * Requires Height to Live Crown on trees whose stance is "L S" and forbids it on every other
 * stance, returning one message or null. Trees with measurement anomaly "P" skip both checks.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class HtToLcRequiredForLiveStanding : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = (TreeDetailVm)instance;
            string message = null;
            // Checked first so anomaly "P" trees are never flagged either way.
            if (vm.MeasurementAnomaly == @"P")
            {
                return null;
            }
            if (vm.TreeExtantStance == @"L S")
            {
                message = vm.HeightToLiveCrown == null ? @"L S Tree missing Height to Live Crown." : null;
            }
            else
            {
                // The stance value is interpolated as is; a null stance prints as an empty string.
                message = vm.HeightToLiveCrown != null
                    ? $"{vm.TreeExtantStance} Tree cannot have Height to Live Crown."
                    : null;
            }
            return message;
        }
    }
}
