/*
 * Requires the suitable-for-age flag on site trees that are not residual; a null or empty flag
 * gets the message, and residual or non-site trees pass.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Tracking;

    public class AgeSuitableRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            return treeDetail.IsSiteTree && !treeDetail.IsResidual && string.IsNullOrEmpty(treeDetail.IsSuitableForAge) ?
                "Suitable for Age flag is missing." : null;
        }
    }
}
