/*
 * Without a loss code, the From location must be absent or a value that EqualsZero accepts; any
 * other From value returns a message. An empty code counts as no code.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class TreeLossCodeNullLocationFromMustBeNull : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var indicator = (TreeLossIndicatorVm)instance;
      return string.IsNullOrEmpty(indicator.Code) && indicator.LocationFrom != null && !indicator.LocationFrom.Value.EqualsZero() ? "The location From cannot be entered when code not entered." : null;
    }
  }
}
