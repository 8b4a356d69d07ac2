/*
 * Requires the suitable-for-site-index value on site trees. A site tree whose
 * IsSuitableForSiteIndex string is null or empty yields the message, and any other tree detail
 * yields null.
 */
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
            var treeDetail = (TreeDetailVm) instance;
            // Trees that are not site trees pass whatever this value holds.
            var errorMessage = treeDetail.IsSiteTree && string.IsNullOrEmpty(treeDetail.IsSuitableForSiteIndex)
                ? "Suitable for SI flag is missing."
                : null;
            return errorMessage;
        }
    }
}
