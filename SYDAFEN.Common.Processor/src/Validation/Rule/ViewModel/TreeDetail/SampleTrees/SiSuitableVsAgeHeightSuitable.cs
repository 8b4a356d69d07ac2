/*
 * Makes site index suitability depend on both age and height suitability: with SI Y, age Y and
 * height N the rule fails, and any SI value other than Y passes.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Tracking;

    public class SiSuitableVsAgeHeightSuitable : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            return treeDetail.IsSuitableForSiteIndex == "Y" && (treeDetail.IsSuitableForAge != "Y" || treeDetail.IsSuitableForHeight != "Y") ?
                "Cannot be SI Suitable if not Age and Height suitable." : null;
        }
    }
}
