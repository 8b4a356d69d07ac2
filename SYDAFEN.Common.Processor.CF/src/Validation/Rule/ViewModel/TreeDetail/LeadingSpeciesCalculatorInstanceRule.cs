/*
 * Checks that a tree flagged as the leading or second species tree in a variable-radius ground IPC
 * plot is the largest qualifying live tree of the calculated species. The abstract base keeps
 * static state that every subclass instance shares: the cached variable-plot flag, a
 * SampleTreeCalculator and its LeadingSpecies result, all cleared when the site visit changes.
 * UpdateValidatorLeadingSpeciesCalculator must run before LeadingSpp or SecondSpp are read from
 * Calculator, so that Calculator returns the cached instance that Calculate has run on.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public abstract class LeadingSpeciesCalculatorInstanceRule : InstanceRule
    {
        /// <summary>
        /// Null means not yet worked out for the current site visit; because the field is static,
        /// one value serves all rule instances.
        /// </summary>
        protected static bool? _isVariablePlot;
        /// <summary>
        /// Stays null until UpdateValidatorLeadingSpeciesCalculator builds it, and is reset on
        /// every site visit change.
        /// </summary>
        static SampleTreeCalculator _calculator;

        protected abstract RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList);

        public LeadingSpeciesCalculatorInstanceRule(ISiteVisitChanged visitChanged)
        {
            // Each constructed rule subscribes, so several handlers may clear the same static
            // fields on one change, which has the same effect as clearing them once.
            visitChanged.Subscribe(OnSiteVisitChanged);
        }

        void OnSiteVisitChanged(Guid? siteVisitId)
        {
            // Clearing the calculator makes the next update build a fresh one and recalculate for
            // the new visit.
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
                    var global = Injector.Resolve<IGlobal>();
                    // Ground-call visits read the flag from the Tsa or Intensified plot cluster;
                    // other visits use any available tree plot cluster.
                    PlotClusterVm plotVm = global.SiteVisit.SitePurpose.IsGroundCall()
                                               ? global.GetPlotCluster(PlotCategory.Tsa | PlotCategory.Intensified)
                                               : global.GetAvailableTreePlotCluster(); // no index because we need at least one plot detail to get a variable or not. It is the same for all.

                    _isVariablePlot = plotVm.IsVariableRadius;
                }

                return _isVariablePlot.IsTrue();
            }
        }

        public static SampleTreeCalculator Calculator
        {
            get
            {
                // With no cached calculator, each read builds a new one that is not stored, so
                // nothing has been calculated on it here.
                return _calculator ?? (SampleTreeCalculator.GetCalculatorForSampleType(Injector.Resolve<IDataGlobal>()));
            }
        }

        public static IdSelfTrackingCollection<LeadingSpeciesVm> LeadingSpecies { get; private set; }

        /// <summary>
        /// Set outside this class to force a recalculation on the next update; the update clears it
        /// afterwards.
        /// </summary>
        public static bool Recalculate { get; set; }

        public static void UpdateValidatorLeadingSpeciesCalculator()
        {
            // Captured before the null check, because a newly created calculator must also be
            // calculated even when Recalculate is false.
            bool recalculate = (_calculator == null || Recalculate);

            if (_calculator == null)
            {
                _calculator = (SampleTreeCalculator.GetCalculatorForSampleType(Injector.Resolve<IDataGlobal>()));
            }

            if (recalculate)
            {
                // The result replaces LeadingSpecies, which stays in place until the next forced
                // recalculation or site visit change.
                LeadingSpecies = _calculator.Calculate(SiteVisitSequence.Current, string.Empty);
                Recalculate = false;
            }
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // Any instance that is not a TreeDetailVm collection reaches ValidateTreeList as null.
            var vms = instance as ISelfTrackingCollection<TreeDetailVm>;
            return ValidateTreeList(validation, vms);
        }
    }

    public class VriCorrectLeadingTreeInIpc : LeadingSpeciesCalculatorInstanceRule
    {
        readonly IGlobal _global;

        public VriCorrectLeadingTreeInIpc(IGlobal global, ISiteVisitChanged siteVisitChanged)
            : base(siteVisitChanged)
        {
            _global = global;
        }

        protected override RuleResult ValidateTreeList(ValidationData validation, ISelfTrackingCollection<TreeDetailVm> treeList)
        {
            return null;
        }

        /// <summary>
        /// Overrides the base collection dispatch to check one TreeDetailVm at a time.
        /// </summary>
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // Fixed-radius plots, an empty tree list and trees outside ground IPC plots all pass
            // without running the calculator.
            if (!IsVariablePlot)
            {
                return null;
            }

            if (_global.TreeDetails == null || _global.TreeDetails.Count == 0)
            {
                return null;
            }

            var td = (TreeDetailVm)instance;
            if (td.PlotMeasurementType != PlotMeasurementType.GroundIpc)
            {
                return null;
            }

            string result = null;

            if (td.IsALeadingSpeciesTree || td.IsASecondSpeciesTree)
            {
                UpdateValidatorLeadingSpeciesCalculator();

                // A tree flagged as a leading or second species tree is checked against the
                // leading species when IsLeadingSpeciesTree is true, and against the second
                // species otherwise.
                if (td.IsLeadingSpeciesTree.IsTrue())
                {
                    result = ValidateVriTree(td, Calculator.LeadingSpp, "L", "Leading", "IsLeadingSpeciesTree");
                }
                else
                {
                    result = ValidateVriTree(td, Calculator.SecondSpp, "S", "Second", "IsSecondSpeciesTree");
                }
            }

            return result;
        }
        string ValidateVriTree(TreeDetailVm td, LeadingSpeciesVm calculated, string sampleCode, string sampleType, string property)
        {
            // The rule passes when nothing was calculated or when the tree's species differs from
            // the calculated one.
            if (calculated == null || td.Species != calculated.Species)
            {
                return null;
            }

            // Candidates are ground IPC trees of the calculated species that are live, have a
            // diameter, have crown class D or C, and have a recorded distance of at most 5.64 m.
            var queryable = _global.TreeDetails.Where(tvm => tvm.PlotMeasurementType == PlotMeasurementType.GroundIpc && tvm.Species == calculated.Species
                && tvm.Diameter != null && tvm.IsLive && (tvm.CrownClass == "D" || tvm.CrownClass == "C") &&
                (tvm.Distance.HasValue && tvm.Distance <= 5.64f));
            // On equal diameters the first tree in list order wins.
            var largestTree = queryable.OrderByDescending(o => o.Diameter.Value).FirstOrDefault();

            if (largestTree == null)
            {
                return null;
            }

            // The flagged tree is itself the largest candidate, so it is valid.
            if (largestTree.Id == td.Id)
            {
                return null;
            }

            // For example, if candidate #7 has a diameter of 30 and the flagged tree has 25, the
            // message names #7.
            return string.Format("There is a larger Live, D/C {0} tree within 5.64m (possibly #{1}).", sampleType, largestTree.Number);
        }

    }
}
