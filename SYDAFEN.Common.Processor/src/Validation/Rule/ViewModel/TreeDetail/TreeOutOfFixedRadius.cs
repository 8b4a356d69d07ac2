/*
 * Reports a tree that is neither in the plot nor a dropped or out-of-plot sample tree as out of
 * the plot, unless the available tree plot cluster uses a variable radius.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class TreeOutOfFixedRadius : InstanceRule
  {
    private readonly IGlobal _global;

    public TreeOutOfFixedRadius(IGlobal global)
    {
      _global = global;
    }

    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      var td = (TreeDetailVm)instance;
      if (td.IsInPlot || td.IsDroppedOrOutOfPlotSampleTree)
      {
        return null;
      }

      // The cluster is looked up on every call rather than cached, and it is only consulted once
      // the tree has failed both plot tests.
      return _global.GetAvailableTreePlotCluster().IsVariableRadius ? null : "is out of the plot.";
    }
  }
}
