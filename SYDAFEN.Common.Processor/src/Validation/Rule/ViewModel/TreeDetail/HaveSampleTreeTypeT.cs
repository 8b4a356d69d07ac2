/*
 * For layout measurements on variable plots, suggests a top-height sample tree when none is
 * marked, and carries along any earlier BR100.3 finding from the shared validation results.
 * ValidateTreeList builds a list of results: a message on the suggested tree, plus a message-less
 * result from ExistingValidation for the tree the earlier finding was on.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class HaveSampleTreeTypeT : LeadingSpeciesCalculatorInstanceRule
  {
    private IGlobal _global;

    public HaveSampleTreeTypeT(IGlobal g, ISiteVisitChanged visitChanged)
      : base(visitChanged)
    {
      _global = g;
    }

    protected override RuleResult ValidateTreeList(Domain.Validation.ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
    {
      // The layout measurement type is read from the first tree only; an empty list, or a plot
      // that is not variable, yields no results.
      if (!treeList.Any() || treeList[0].PlotMeasurementType != PlotMeasurementType.Layout ||
          !IsVariablePlot)
        return null;
      var results = new List<RuleResult>();
      var existing = ExistingValidation(treeList);
      if (!treeList.Any(td => td.IsTopHeightTree.IsTrue()))
      {
        // The candidate is the widest live dominant or codominant tree within 5.64 of plot centre.
        // For example, a D tree at 3 with diameter 30 and a C tree at 4 with diameter 35 gives the
        // C tree.
        var topHeight = treeList
          .Where(td => td.IsLive && td.CrownClass != null && (td.CrownClass == "D" || td.CrownClass == "C") &&
                       td.Distance != null && td.Distance <= 5.64f)
          .OrderByDescending(o => o.Diameter).FirstOrDefault();
        if (topHeight != null)
        {
          // The earlier result is kept only when it sits on a different tree, so a tree never gets
          // both the message-less result and the suggestion.
          if (existing != null && (existing.Instance as TreeDetailVm).Id != topHeight.Id)
          {
            results.Add(existing);
          }
          results.Add(new RuleResult
          {
            Instance = topHeight,
            Message = string.Format("Plot should have a Top Height sample tree (probably #{0}).", topHeight.Number)
          });
        }
        else if (existing != null)
        {
          results.Add(existing);
        }
      }
      else if (existing != null)
      {
        results.Add(existing);
      }
      return results;
    }

    private RuleResult ExistingValidation(ISelfTrackingCollection<TreeDetailVm> treeList)
    {
      var existing = _global.ValidationResults.FirstOrDefault(v => v.ValidationId == "BR100.3");
      if (existing != null)
      {
        var tree = treeList.FirstOrDefault(td => td.Id == existing.InstanceId);
        if (tree != null)
        {
          return new RuleResult
          {
            Instance = tree,
          };
        }
      }
      return null;
    }
  }
}
