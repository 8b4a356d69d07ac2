/*
 * Any entered loss code other than SNG needs a From location, while a null or empty code passes.
 * SNG is left out here, matching the rule that bars From and To on SNG.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class TreeLossLocationFromNotEnteredCodeEntered : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var indicator = (TreeLossIndicatorVm)instance;
      return indicator.LocationFrom == null && !string.IsNullOrEmpty(indicator.Code) && indicator.Code != "SNG" ? "Loss Indicator From is missing." : null;
    }
  }
}
