/*
 * Requires the suitable-for-height flag on every site tree, and a null or empty value gets the
 * message; unlike the age flag rule, residual site trees are not exempt.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Tracking;

    public class HeightSuitableRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            return treeDetail.IsSiteTree && string.IsNullOrEmpty(treeDetail.IsSuitableForHeight) ?
                "Suitable for Height flag is missing." : null;
        }
    }
}
