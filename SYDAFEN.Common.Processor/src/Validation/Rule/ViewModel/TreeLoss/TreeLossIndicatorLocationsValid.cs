/*
 * When both locations are given, From must be strictly below To, so From 3 with To 3 fails, as
 * does From 5 with To 2. If either is missing the rule passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class TreeLossIndicatorLocationsValid : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var indicator = (TreeLossIndicatorVm)instance;
      return indicator.LocationFrom != null && indicator.LocationTo != null && indicator.LocationFrom.Value >= indicator.LocationTo.Value ? "Loss From must be less than Loss To." : null;
    }
  }
}
