/*
 * A From location may not exceed the tree's total height, though equal is allowed: height 20 with
 * From 20 passes, and From 21 fails. SNG is skipped, but a null code still counts as non-SNG. A
 * missing From or height passes.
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
  public class TreeLossLocationFromVsTreeHeight : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var treeLossIndicatorVm = (TreeLossIndicatorVm)instance;
      var tree = Injector.Resolve<IGlobal>().TreeDetails.Single(td => td.Id == treeLossIndicatorVm.TreeMeasurementId);
      return treeLossIndicatorVm.Code != "SNG" && treeLossIndicatorVm.LocationFrom != null &&
             tree.TotalHeight != null && treeLossIndicatorVm.LocationFrom.Value > tree.TotalHeight
        ? "Loss Indicator From exceeds Tree Height."
        : null;
    }
  }
}
