/*
 * A frequency needs a loss code: a null code with a frequency returns a message. Only a null code
 * is tested, so an empty-string code with a frequency passes here.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class TreeLossFrequencyWithoutLoss : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var indicator = (TreeLossIndicatorVm)instance;
      return indicator.Code == null && indicator.Frequency != null ? "Frequency requires Loss Indicator." : null;
    }
  }
}
