/*
 * Rejects a tree detail that uses the sample-tree flag while its crown class is "I" or "S". Any
 * other crown class, or a tree without the flag, passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class LsoVsCrownClass : InstanceRule
    {
        #region Methods

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = ((TreeDetailVm)instance);
            // The crown class comparison is exact and case-sensitive, so "i" or "s" would not
            // trigger the error.
            return (treeDetail.CrownClass == "I" || treeDetail.CrownClass == "S") && treeDetail.IsSampleTreeFlagUsed ?
                "Sample Tree cannot be Crown Class I or S." : null;
        }

        #endregion
    }
}
