/*
 * Requires the suitable-for-age flag on site trees explicitly marked as not residual. A null
 * IsSiteTree or IsResidual fails its == test, and a null or empty flag yields the message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class AgeSuitableRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;
            return treeDetail.IsSiteTree == true &&
                   treeDetail.IsResidual == false &&
                   string.IsNullOrEmpty(treeDetail.IsSuitableForAge) ? "Suitable for Age flag is missing." : null;
        }
    }
}
