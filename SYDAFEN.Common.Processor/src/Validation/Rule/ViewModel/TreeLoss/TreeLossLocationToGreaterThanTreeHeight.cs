/*
 * A To location above the tree's total height fails for every code, SNG included. If the height is
 * null, the lifted comparison is false and the rule passes. For example, height 20 with To 22
 * fails.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class TreeLossLocationToGreaterThanTreeHeight : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var treeLossIndicatorVm = (TreeLossIndicatorVm)instance;
      var tree = Injector.Resolve<IGlobal>().TreeDetails.Single(td => td.Id == treeLossIndicatorVm.TreeMeasurementId);
      return treeLossIndicatorVm.LocationTo != null && treeLossIndicatorVm.LocationTo.Value > tree.TotalHeight ? "Loss Indicator To exceeds tree height." : null;
    }
  }
}
