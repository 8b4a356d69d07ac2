/*
 * Fails a tree whose total height is missing or zero, reporting it as a missing tree length.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class HeightNotCollectedForTree : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm) instance;

            // A null height short-circuits before the zero test, and a negative height passes.
            return !tree.TotalHeight.HasValue || tree.TotalHeight == 0
                ? "Tree Length is missing."
                : null;
        }
    }
}
