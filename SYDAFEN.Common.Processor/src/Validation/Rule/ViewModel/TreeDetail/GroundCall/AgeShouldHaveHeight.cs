/*
 * Requires a total height on a tree whose microscope age is set. The check reads MicroscopeAge
 * rather than TotalAge, so a tree with only a total age yields null.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class AgeShouldHaveHeight : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree = (TreeDetailVm)instance;
            return tree.MicroscopeAge.HasValue && !tree.TotalHeight.HasValue ? "Height required for a tree with age." : null;
        }
    }
}
