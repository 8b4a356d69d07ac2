/*
 * Validates a tree detail's leading, second and other sample flags against what a sample tree
 * calculator suggests. A shared abstract base keeps the calculator, its computed LeadingSpecies
 * list and a variable-plot flag in static fields, so every rule instance shares one cache, and a
 * site visit change clears it. Rules call UpdateValidatorLeadingSpeciesCalculator before reading
 * LeadingSpecies; it builds the calculator on first use and recomputes the list when Recalculate
 * is set. For VRI purposes a flagged tree is judged by species suitability, otherwise by its tree
 * number within its quadrant.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;

/// <summary>
/// Base for rules that need the calculated leading species; Validate casts the instance to a tree
/// list and hands it to ValidateTreeList.
/// </summary>
public abstract class LeadingSpeciesCalculatorInstanceRule : InstanceRule
{
    /// <summary>
    /// Cached plot-cluster answer; null means it has not been looked up since the last site visit
    /// change.
    /// </summary>
    protected static bool? _isVariablePlot;
    /// <summary>
    /// Set by UpdateValidatorLeadingSpeciesCalculator and cleared on a site visit change; static,
    /// so every subclass instance shares it.
    /// </summary>
    private static SampleTreeCalculator _calculator;

    protected abstract RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList);

    public LeadingSpeciesCalculatorInstanceRule(ISiteVisitChanged visitChanged)
    {
        // Each constructed rule subscribes, so one visit change runs the reset once per instance;
        // the reset only nulls fields, so running it again leaves the same state.
        visitChanged.Subscribe(OnSiteVisitChanged);
    }

    private void OnSiteVisitChanged(Guid? siteVisitId)
    {
        // Clearing all three fields forces the next update to build a new calculator and recompute
        // LeadingSpecies for the new visit.
        _calculator = null;
        LeadingSpecies = null;
        _isVariablePlot = null;
    }

    public static bool IsVariablePlot
    {
        get
        {
            if (!_isVariablePlot.HasValue)
            {
                var g = Injector.Resolve<IGlobal>();
                // Ground-call purposes read the GC plot cluster and other purposes the available
                // tree plot cluster; the answer is kept until the next visit change.
                var plotCluster = g.SiteVisit.SitePurpose.IsGroundCall()
                    ? g.GetPlotCluster(PlotCategory.GC)
                    : g.GetAvailableTreePlotCluster();

                _isVariablePlot = plotCluster.IsVariableRadius;
            }

            return _isVariablePlot.IsTrue();
        }
    }

    public static SampleTreeCalculator Calculator
    {
        get
        {
            // Until the cache is filled, each read builds a new calculator from the data global
            // without storing it, so repeated reads do not share state.
            return _calculator ?? SampleTreeCalculator.GetCalculatorForSampleType(Injector.Resolve<IDataGlobal>());
        }
    }

    /// <summary>
    /// Stays null until the first update after construction or after a visit change; ValidateTree
    /// reads it without a null check, so the update must come first.
    /// </summary>
    public static IdSelfTrackingCollection<LeadingSpeciesVm> LeadingSpecies { get; private set; }

    /// <summary>
    /// A true value makes the next update recompute LeadingSpecies with the cached calculator,
    /// after which it is reset to false.
    /// </summary>
    public static bool Recalculate { get; set; }

    // because we need to validate tree detials, we need to know the leading species calculator, however,
    // as the global calculator is separate from the one used in trees list, we need to update it here.
    public static void UpdateValidatorLeadingSpeciesCalculator()
    {
        // The decision is taken before the calculator is created, so a first call after a reset
        // always computes LeadingSpecies.
        var update = _calculator == null || Recalculate;
        if (_calculator == null)
        {
            _calculator = SampleTreeCalculator.GetCalculatorForSampleType(Injector.Resolve<IDataGlobal>());
        }

        if (update)
        {
            LeadingSpecies = _calculator.Calculate();
            Recalculate = false;
        }
    }

    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
        // An instance that is not a tree list becomes null here and is passed on as null.
        var treeList = instance as ISelfTrackingCollection<TreeDetailVm>;

        return ValidateTreeList(validation, treeList);
    }
}

public class SampleTreeTypeVsLscCalculator : LeadingSpeciesCalculatorInstanceRule
{
    private readonly TreeDetailVmMetadata _metadata;
    private readonly IDataGlobal _dataGlobal;

    public SampleTreeTypeVsLscCalculator(IDataGlobal dg, ISiteVisitChanged visitChanged) : base(visitChanged)
    {
        _dataGlobal = dg;
        _metadata = new TreeDetailVmMetadata();
    }

    protected override RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
    {
        return Validate(validation, treeList);
    }

    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
        var treeDetail = (TreeDetailVm) instance;

        RuleResult result = null;

        // Trees with none of the three sample flags pass without touching the calculator.
        if (treeDetail.IsALeadingSpeciesTree || treeDetail.IsASecondSpeciesTree || treeDetail.IsAOtherTree)
        {
            UpdateValidatorLeadingSpeciesCalculator();

            if (_dataGlobal.SitePurpose.IsVri())
            {
                if (treeDetail.IsLeadingSpeciesTree.IsTrue())
                {
                    result = ValidateVriTree(treeDetail, "L", "Leading", _metadata.IsLeadingSpeciesTree.Property);
                }
                else if (treeDetail.IsSecondSpeciesTree.IsTrue())
                {
                    result = ValidateVriTree(treeDetail, "S", "Second", _metadata.IsSecondSpeciesTree.Property);
                }
                else if (treeDetail.IsOtherTree.IsTrue())
                {
                    result = ValidateVriTree(treeDetail, "O", "Other", _metadata.IsOtherTree.Property);
                }
            }
            else
            {
                // Outside VRI each set flag is checked in turn and a later result overwrites an
                // earlier one, so the last set flag of leading, second, other decides the result
                // even when its check returns null.
                if (treeDetail.IsLeadingSpeciesTree.IsTrue())
                {
                    result = ValidateTree(treeDetail, "L", "Leading", _metadata.IsLeadingSpeciesTree.Property);
                }

                if (treeDetail.IsSecondSpeciesTree.IsTrue())
                {
                    result = ValidateTree(treeDetail, "S", "Second", _metadata.IsSecondSpeciesTree.Property);
                }

                if (treeDetail.IsOtherTree.IsTrue())
                {
                    result = ValidateTree(treeDetail, "O", "Other", _metadata.IsOtherTree.Property);
                }
            }
        }

        return result;
    }

    private RuleResult ValidateTree(TreeDetailVm td, string sampleCode, string sampleType, string property)
    {
        // Entries match on code L, S or O and on a quadrant label equal to the tree's quadrant;
        // e.g. tree #12 marked leading in quadrant NE passes only if an L entry for NE has
        // TreeNumber "12".
        var leadingTrees = LeadingSpecies.Where(ls => ls.LeadingCode == sampleCode && ls.QuadrantLabel == td.Quadrant);

        if (!leadingTrees.Any())
        {
            return new RuleResult {Instance = td, Message = $"Incorrectly marked {sampleType} sample (no {sampleType} tree in quadrant).", Properties = new[] {property}};
        }

        else if (!leadingTrees.Any(x => x.TreeNumber == td.Number.ToString()))
        {
            // Lists every suggested tree in the quadrant with its species, e.g. trees 4 and 9 give
            // "#4 X,#9 Y".
            var indexes = string.Join(",", leadingTrees.Select(p => $"#{p.TreeNumber} {p.Species}"));
            return new RuleResult {Instance = td, Message = $"Is not the suggested {sampleType} tree ({indexes}).", Properties = new[] {property}};
        }
        return null;
    }

    private RuleResult ValidateVriTree(TreeDetailVm td, string sampleCode, string sampleType, string property)
    {
        RuleResult result = null;
        var speciesShown = "n/a";
        // The calculator judges the tree as a whole; the flags only choose which suggested species
        // appears in the message.
        if (!Calculator.CanBeValidSampleTree(td))
        {
                // A leading tree shows the calculator's leading species, a second tree its second
                // species, any other tree ValidOtherSpecies, each falling back to n/a when none is
                // set.
                speciesShown = td.IsLeadingSpeciesTree.IsTrue() ? Calculator.LeadingSpp == null ? "n/a" : Calculator.LeadingSpp.Species :
                            td.IsSecondSpeciesTree.IsTrue() ? Calculator.SecondSpp == null ? "n/a" : Calculator.SecondSpp.Species :
                                Calculator.ValidOtherSpecies.IsNullOrEmpty() ? "n/a" : Calculator.ValidOtherSpecies;
                result = new RuleResult {Instance = td, Message = $"Is not the suggested {sampleType} species ({speciesShown}).", Properties = new[] {property}};
        }

        return result;
    }
}
