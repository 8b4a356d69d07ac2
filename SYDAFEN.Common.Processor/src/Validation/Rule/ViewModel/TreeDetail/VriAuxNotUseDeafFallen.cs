/*
 * Rejects dead fallen ("D F") trees unless the tree is measured as TM or the available tree plot
 * cluster allows auxiliary dead or fallen trees.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class VriAuxNotUseDeafFallen : InstanceRule
  {
    private readonly IDataGlobal _dataGlobal;
    private readonly IGlobal _global;

    public VriAuxNotUseDeafFallen(IGlobal global, IDataGlobal dataGlobal)
    {
      _dataGlobal = dataGlobal;
      _global = global;
    }

    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      var tree = (TreeDetailVm)instance;
      // The TM test comes first, so TM trees return null without the plot cluster lookup.
      var message = (tree.PlotMeasurementType == PlotMeasurementType.TM)
        || _global.GetAvailableTreePlotCluster().CanUseAuxiliaryPlotDeadOrFallen
        || (tree.TreeExtantStance != "D F") ? null : "Dead Fallen not allowed in Aux Plot.";
      return message;
    }
  }
}
