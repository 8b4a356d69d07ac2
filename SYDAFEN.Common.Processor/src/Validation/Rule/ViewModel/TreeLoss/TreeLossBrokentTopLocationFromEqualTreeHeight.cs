/*
 * A BTP loss indicator must start exactly at its tree's total height, and a missing From value or
 * a missing tree height fails. The tree is found among all tree details by the indicator's
 * measurement id, and Single throws unless exactly one matches.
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
  public class TreeLossBrokentTopLocationFromEqualTreeHeight : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var treeLossIndicatorVm = (TreeLossIndicatorVm)instance;
      var tree = Injector.Resolve<IGlobal>().TreeDetails.Single(td => td.Id == treeLossIndicatorVm.TreeMeasurementId);
      return treeLossIndicatorVm.Code == "BTP" && !(treeLossIndicatorVm.LocationFrom != null && treeLossIndicatorVm.LocationFrom.Value.Equals(tree.TotalHeight)) ? "Loss Indicator BTP From height does not match tree height." : null;
    }
  }
}
