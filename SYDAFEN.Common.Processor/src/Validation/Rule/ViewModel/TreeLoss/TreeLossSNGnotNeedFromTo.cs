/*
 * SNG loss indicators take no locations: an SNG with either a From or a To value returns a
 * message, while other codes are not checked here.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class TreeLossSNGnotNeedFromTo : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var indicator = (TreeLossIndicatorVm)instance;
      return indicator.Code == "SNG" && (indicator.LocationFrom != null || indicator.LocationTo != null) ? "Loss Indicator SNG cannot have From and To." : null;
    }
  }
}
