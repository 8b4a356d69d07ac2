/*
 * Rejects a residual tree marked as suitable for age. It returns the message text when that holds
 * and null otherwise.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class AgeSuitableVsResidual : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = (TreeDetailVm)instance;

            // The comparison with "Y" is ordinal and case-sensitive, so "y" does not trigger the
            // message.
            var result = vm.IsResidual && vm.IsSuitableForAge == "Y" ? "Residual Trees cannot be Suitable for Age." : null;
            return result;
        }
    }
}
