/*
 * Flags a tree that lies outside a variable-radius cluster when its distance is null or zero,
 * returning a fixed message. Every other case returns null. The cluster is fetched from the
 * injected global on each call.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class TreeOutOfStemMapDistanceNotDefault : InstanceRule
  {
    /// <summary>
    /// Source of the current tree plot cluster, read fresh on every validation.
    /// </summary>
    private readonly IGlobal _global;

    public TreeOutOfStemMapDistanceNotDefault(IGlobal global)
    {
      _global = global;
    }

    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      // The direct cast throws if the instance is not a tree detail view model.
      var td = (TreeDetailVm)instance;
      // On a variable-radius cluster an out-of-plot tree needs a distance; zero counts as missing,
      // same as null.
      return (_global.GetAvailableTreePlotCluster().IsVariableRadius) && !td.IsInPlot && (td.Distance.IsNullOrZero())
        ? "Out of Plot tree needs distance." : null;
    }
  }
}
