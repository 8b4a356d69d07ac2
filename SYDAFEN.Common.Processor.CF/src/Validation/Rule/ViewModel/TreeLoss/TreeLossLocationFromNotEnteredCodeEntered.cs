/*
 * Requires a loss indicator that has a code to also have its LocationFrom set, except when the
 * code is "SNG".
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossLocationFromNotEnteredCodeEntered : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // For example, code "SNG" with no LocationFrom passes, a non-empty code other than
            // "SNG" with no LocationFrom fails, and an empty code always passes.
            return ((TreeLossIndicatorVm)instance).LocationFrom.HasValue == false && !((TreeLossIndicatorVm)instance).Code.IsNullOrEmpty() && ((TreeLossIndicatorVm)instance).Code != "SNG" ? "Loss Indicator From is missing." : null;
        }
    }
}
