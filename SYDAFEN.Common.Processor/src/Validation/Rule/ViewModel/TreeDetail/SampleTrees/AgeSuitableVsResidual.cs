/*
 * Rejects residual trees marked suitable for age. The comparison is an exact, case-sensitive match
 * on "Y", so any other flag value, including null, passes.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Tracking;

    public class AgeSuitableVsResidual : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            return treeDetail.IsResidual && treeDetail.IsSuitableForAge == "Y" ? "Residual Trees cannot be Suitable for Age." : null;
        }
    }
}
