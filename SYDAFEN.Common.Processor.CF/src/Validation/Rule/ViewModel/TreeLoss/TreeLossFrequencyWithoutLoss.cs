/*
 * Reports a message when a tree loss indicator has a frequency but a null code; a code with no
 * frequency, or both missing, passes.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossFrequencyWithoutLoss : InstanceRule
    {
        public override RuleResult Validate(Domain.Validation.ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            var treeLossIndicator = (TreeLossIndicatorVm)instance;

            // Only null counts as missing, so an empty string code passes.
            return treeLossIndicator.Code == null && treeLossIndicator.Frequency.HasValue ? "Frequency requires Loss Indicator." : null;
        }
    }
}
