/*
 * Rejects a tree marked suitable for site index unless it is also marked suitable for both age and
 * height.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class SiSuitableVsAgeHeightSuitable : InstanceRule
    {
        #region Methods

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = ((TreeDetailVm)instance);
            // The flags must equal "Y" exactly, so null, "N" or "y" all count as not suitable. For
            // example, site index "Y", age "Y" and height null give the error.
            return treeDetail.IsSuitableForSiteIndex == "Y" &&
                  (treeDetail.IsSuitableForAge != "Y" || treeDetail.IsSuitableForHeight != "Y") ?
                  "Cannot be SI Suitable if not Age and Height suitable." : null;
        }

        #endregion
    }
}
