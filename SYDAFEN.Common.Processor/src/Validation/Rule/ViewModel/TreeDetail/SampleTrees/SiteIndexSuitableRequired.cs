/*
 * Requires the suitable-for-site-index flag on site trees. A null or empty IsSuitableForSiteIndex
 * gives the message, while any other value, or a tree that is not a site tree, yields null.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class SiteIndexSuitableRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree = (TreeDetailVm)instance;
            RuleResult ret = null;
            if (tree.IsSiteTree && string.IsNullOrEmpty(tree.IsSuitableForSiteIndex))
            {
                ret = "Suitable for SI flag is missing.";
            }

            return ret;
        }
    }
}
