/*
 * Looks for a leading tree that a variable-radius plot may have missed, working on one plot's tree
 * list. When a tree is already marked leading, it only re-reports an earlier BR100.5 result.
 * Otherwise it suggests the largest-diameter live tree of the calculator's leading species with
 * crown class D or C, and also reports any earlier BR100.5 result tied to a different tree.
 */
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;

public class VriCorrectLeadingTreeInAux : LeadingSpeciesCalculatorInstanceRule
{
    private readonly IGlobal _global;

    public VriCorrectLeadingTreeInAux(IGlobal global, IDataGlobal dataGlobal, ISiteVisitChanged siteVisitChanged) : base(siteVisitChanged)
    {
        _global = global;
    }

    protected override RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
    {
        if (_global.TreeDetails == null || _global.TreeDetails.Count == 0)
        {
            return null;
        }

        // An empty list, or one whose first tree has measurement type TM, passes; the first tree
        // stands for the whole list.
        if (!treeList.Any() || treeList[0].PlotMeasurementType == PlotMeasurementType.TM)
        {
            return null;
        }

        // if we have a valid sample tree, don't validate
        if (treeList.Any(td => td.IsLeadingSpeciesTree.IsTrue()))
        {
            return ExistingValidation(treeList);
        }

        UpdateValidatorLeadingSpeciesCalculator();
        // With no leading species from the calculator there is nothing to suggest.
        if (Calculator.LeadingSpp == null)
        {
            return null;
        }

        if (!IsVariablePlot)
        {
            return null;
        }

        var invalid = new List<RuleResult>();
        // Trees are kept only when IsEmptyTreeAnomalyCode is false for their anomaly; trees
        // without a diameter sort as -1, below any measured tree, and among equal diameters the
        // earliest in list order wins because the ordering is stable.
        var sugTree = treeList
            .Where(tvm => !tvm.MeasurementAnomaly.IsEmptyTreeAnomalyCode() && tvm.Species == Calculator.LeadingSpp.Species && tvm.IsLive && (tvm.CrownClass == "D" || tvm.CrownClass == "C"))
            .OrderByDescending(o => o.Diameter != null ? o.Diameter.Value : -1)
            .FirstOrDefault();
        var existing = ExistingValidation(treeList);
        if (sugTree != null)
        {
            if (existing != null)
            {
                // An earlier result on the suggested tree itself is not added, so that tree is
                // reported once.
                if ((existing.Instance as TreeDetailVm).Id != sugTree.Id)
                {
                    invalid.Add(existing);
                }
            }
            invalid.Add(new RuleResult {Instance = sugTree, Message = $"Leading tree may be missed in plot (possibly #{sugTree.Number} {sugTree.Species})."});
        } else
        {
            if (existing != null)
            {
                invalid.Add(existing);
            }
        }
        // When there is neither a suggested tree nor an earlier result, the returned list is
        // empty.
        return invalid;
    }

    private RuleResult ExistingValidation(ISelfTrackingCollection<TreeDetailVm> treeList)
    {
        // Takes the first stored BR100.5 result whose message starts with the name of this list's
        // measurement type, and keeps it only when its instance id matches a tree in this list.
        var existing = _global.ValidationResults.FirstOrDefault(v => v.ValidationId == "BR100.5" && v.Message.StartsWith(EnumExtension.Name(treeList[0].PlotMeasurementType)));
        if (existing != null)
        {
            var ins = treeList.FirstOrDefault(td => td.Id == existing.InstanceId);
            if (ins != null)
            {
                return new RuleResult {Instance = ins};
            }
        }
        return null;
    }
}
