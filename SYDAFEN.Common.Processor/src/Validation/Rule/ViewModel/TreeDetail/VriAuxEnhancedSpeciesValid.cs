/*
 * Checks enhancement across all tree details of the current site visit rather than only the
 * instance passed in. It first clears stored BR100.1 results for the global tree details. It then
 * reports each species and stance label that has in-plot unenhanced auxiliary trees but no
 * enhanced tree, and each extra enhancement of one label. When the tree plot cluster does not
 * allow auxiliary dead or fallen trees, only trees with stance "S" are considered. Site purpose M
 * or an empty tree list produces nothing.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class VriAuxEnhancedSpeciesValid : InstanceRule
  {
    private readonly IDataGlobal _dataGlobal;
    private readonly IGlobal _global;
    private readonly IValidationChange _validationChange;
    /// <summary>
    /// Filled on first use of UseDeadFallenInAux and kept for the life of the rule.
    /// </summary>
    private PlotClusterVm _treePlot;

    public VriAuxEnhancedSpeciesValid(IGlobal global, IDataGlobal dataGlobal, IValidationChange validationChange)
    {
      _dataGlobal = dataGlobal;
      _global = global;
      _validationChange = validationChange;
    }

    private bool UseDeadFallenInAux
    {
      get
      {
        if (_treePlot == null)
        {
          _treePlot = _global.GetAvailableTreePlotCluster();
        }
        return _treePlot.CanUseAuxiliaryPlotDeadOrFallen;
      }
    }

    /// <summary>
    /// Trees are matched by this label; species X with stance "L S" gives "X L S".
    /// </summary>
    private string TreeLabel(TreeDetailVm t) { return string.Format("{0} {1}", t.Species, t.TreeExtantStance); }

    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      if ((_global.TreeDetails == null) || (_global.TreeDetails.Count == 0))
      {
        return null;
      }
      if (_dataGlobal.SitePurpose == SitePurpose.M)
      {
        return null;
      }

      // remove old messages
      _global.ValidationResults.Where(v => (v.ValidationId == "BR100.1")
        && _global.TreeDetails.Any(tl => tl.Id == v.InstanceId)).ToList().ForEach(v =>
      {
        // Each stored result removed from ValidationResults is also passed to the validation
        // change notifier.
        _global.ValidationResults.Remove(v);
        _validationChange.Removed(v);
      });

      var treeDetailVms = _global.TreeDetails.Where(t => (t.SiteVisitId == _dataGlobal.SiteVisitId)
        && (!t.Species.IsNullOrEmpty()));

      var measuredTrees = !UseDeadFallenInAux
        ? treeDetailVms.Where(t => (t.SiteVisitId == _dataGlobal.SiteVisitId) && t.IsInPlot && (t.IsEnhancedTree())
          && (!t.Species.IsNullOrEmpty()) && (t.TreeStance == "S"))
          .Select(t => TreeLabel(t)).Distinct()
        : treeDetailVms.Where(t => (t.SiteVisitId == _dataGlobal.SiteVisitId) && t.IsInPlot && (t.IsEnhancedTree())
          && (!t.Species.IsNullOrEmpty()))
          .Select(t => TreeLabel(t)).Distinct().ToList();
      //Any trees which have been enhanced should not have a duplicate enhanced value created.
      var missingTrees = treeDetailVms.Where(t => (t.SiteVisitId == _dataGlobal.SiteVisitId)
        && (t.IsUnenhancedAuxPlotTree()) && (t.IsInPlot) && (!t.Species.IsNullOrEmpty())
        && !measuredTrees.Contains(TreeLabel(t))).GroupBy(tg => TreeLabel(tg))
        .Select(ts => ts.First());

      var ruleResults = new List<RuleResult>();
      // missingTrees groups by label and keeps the first tree of each group, so three unenhanced
      // "X L S" trees with no enhanced "X L S" give one "Need to enhance:X L S" result, placed on
      // the first of them.
      if (missingTrees.Any())
      {
        missingTrees.ForEach(mt => ruleResults.Add(new RuleResult
        {
          Instance = mt,
          Properties = new[] { "Species" },
          Message = string.Format("Need to enhance:{0} {1}", mt.Species, mt.TreeExtantStance)
        }));
      }

      // now check for multiple enhanced values on a normal tree
      (!UseDeadFallenInAux ? treeDetailVms.Where(tw => (!tw.Species.IsNullOrEmpty()) && (tw.TreeStance == "S"))
        : treeDetailVms.Where(tw => (!tw.Species.IsNullOrEmpty())))
        .GroupBy(t => TreeLabel(t))
        .ForEach(group =>
        {
          int enhanceCount = 0;
          foreach (var tg in group)
          {
            // A TM tree sets the count to 1 rather than adding, while other trees add 1 only when
            // DamageAgent0 is filled, so the result depends on list order.
            if (tg.PlotMeasurementType == PlotMeasurementType.TM)
            {
              enhanceCount = 1;
            }
            else
            {
              enhanceCount += !tg.DamageAgent0.IsNullOrEmpty() ? 1 : 0;
            }
            if (enhanceCount > 1)
            {
              ruleResults.Add(new RuleResult
              {
                Instance = tg,
                Properties = new[] { "Species" },
                Message = string.Format("Enhanced multiple times:{0} {1}", tg.Species, tg.TreeExtantStance)
              });
              // Resetting to 1 lets each further enhanced tree in the group be flagged too: a TM
              // tree followed by two damage-agent trees counts 1, 2, 2 and flags both later trees,
              // while a damage-agent tree followed by a TM tree counts 1, 1 and flags none.
              enhanceCount = 1;
            }
          }
        });
      return (ruleResults.Any()) ? ruleResults : null;
    }
  }
}
