/*
 * Requires a frequency of exactly 1 for loss codes SNG, DTP and BTP, and a missing frequency also
 * fails. So DTP with frequency 2, or with none, returns "DTP frequency must be 1." Other codes and
 * a null code pass.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class TreeLossCodeAndFrequencyValid : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var indicator = (TreeLossIndicatorVm)instance;
      var mandatoryFrequency = "SNG,DTP,BTP";
      // The match is a test against the separate entries of the comma-separated list.
      return indicator.Code != null && mandatoryFrequency.Split(',').Contains(indicator.Code) && (indicator.Frequency == null || indicator.Frequency.Value != 1) ? string.Format("{0} frequency must be 1.", indicator.Code) : null;
    }
  }
}
