/*
 * A DTP loss indicator needs a To location that is present and not zero by EqualsZero; other codes
 * pass.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class TreeLossDeadTopLocationToRequired : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var treeLossIndicatorVm = (TreeLossIndicatorVm)instance;
      // Single throws unless exactly one tree detail has the indicator's measurement id, so an
      // indicator without a matching tree ends the rule with an exception.
      var tree = Injector.Resolve<IGlobal>().TreeDetails.Single(td => td.Id == treeLossIndicatorVm.TreeMeasurementId);

      return treeLossIndicatorVm.Code== "DTP" && (treeLossIndicatorVm.LocationTo == null || treeLossIndicatorVm.LocationTo.Value.EqualsZero()) ? "Loss DTP is missing the location To value." : null;
    }
  }
}
