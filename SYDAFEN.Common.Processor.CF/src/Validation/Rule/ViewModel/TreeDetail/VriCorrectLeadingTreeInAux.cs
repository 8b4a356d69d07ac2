/*
 * Warns that the leading tree may be missing from a variable-radius plot. It uses the leading
 * species from the base class calculator. The calculator is refreshed before LeadingSpp is read.
 * If some tree is already marked as leading, only an earlier BR100.5 result is carried forward.
 * Otherwise the largest live dominant or codominant tree of that species is flagged, and any
 * earlier BR100.5 result tied to another tree in the list is kept.
 */
using         SYDAFEN.Common.ViewModel.Model.Metadata;
using         SYDAFEN.Common.ViewModel.Model.Site;
using         SYDAFEN.Common.ViewModel.Model.TreeDetail;
using         SYDAFEN.Common.Domain.Core;
using         SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using         SYDAFEN.Common.Domain.Validation;
using         SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using         SYDAFEN.Common.Processor.Data;
using         SYDAFEN.Common.Processor.Validation.Rule.Core;
using         SYDAFEN.Common.Utility.Extensions;
using         System.Collections.Generic;
using         System.Linq;
using         SYDAFEN.Common.Utility.Tracking;
using         SYDAFEN.Common.Domain.Data;
using         SYDAFEN.Common.Domain.Enum;
namespace
               SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail {
    public class VriCorrectLeadingTreeInAux : LeadingSpeciesCalculatorInstanceRule {
        private readonly IGlobal _global;
        #region CTR
        public VriCorrectLeadingTreeInAux(IGlobal global,IDataGlobal dataGlobal,ISiteVisitChanged siteVisitChanged) : base(siteVisitChanged) {
            _global = global;
        }
        #endregion
        #region Public
        protected override RuleResult ValidateTreeList(ValidationData validation,ISelfTrackingCollection<TreeDetailVm> treeList) {
            if (_global.TreeDetails == null || _global.TreeDetails.Count == 0) { return null; }
            // The first tree's measurement type stands for the whole list, and a
            // QuickVisuallyUnenhanced plot is not checked.
            if (!treeList.Any() || treeList[0].PlotMeasurementType == PlotMeasurementType.QuickVisuallyUnenhanced) {
                return null;     // Empty plot
            }
            // A tree marked as leading settles the question, so only an existing result is
            // returned and the calculator is not refreshed.
            if (treeList.Any(td=>td.IsLeadingSpeciesTree.IsTrue())) {
                return ExistingValidation(treeList);
            }
            // This must run before Calculator.LeadingSpp is read, or the species would come from
            // an older state.
            UpdateValidatorLeadingSpeciesCalculator();            //Update the Calculator
            if (Calculator.LeadingSpp == null) {
                return null;
            }
            if (!IsVariablePlot) {
                return null;
            }
            var results = new List<RuleResult>();
            // A null diameter ranks as -1, so measured trees come first. With diameters 30, null
            // and 25, the tree with 30 is chosen.
            var missedLeadingTree = treeList.Where(
                tvm => !tvm.MeasurementAnomaly.IsEmptyTreeAnomalyCode()
                       && tvm.Species == Calculator.LeadingSpp.Species
                       && tvm.IsLive
                       && (tvm.CrownClass=="D" || tvm.CrownClass=="C")
            )
                .OrderByDescending(o => o.Diameter == null ? -1 : o.Diameter.Value).FirstOrDefault();
            var existing = ExistingValidation(treeList);
            // If the existing result already points at the chosen tree, only the new message is
            // added, so the tree is not reported twice.
            if (missedLeadingTree != null) {
                if (existing!=null && ((TreeDetailVm)existing.Instance).Id != missedLeadingTree.Id) {
                    results.Add(existing);
                }
                results.Add(
                    new RuleResult {
                        Instance = missedLeadingTree,
                        Message = string.Format("Leading tree may be missed in plot (possibly #{0} {1}).",
                            missedLeadingTree.Number, missedLeadingTree.Species)
                    }
                );
            }
            else {
                if (existing!=null) {
                    results.Add(existing);
                }
            }
            // Returns an empty list here when nothing applies, while the earlier exits return
            // null.
            return results;
        }
        #endregion
        #region Private
        /// <summary>
        /// Finds the first BR100.5 result whose message starts with the name of the list's
        /// measurement type. It returns it, with only the instance and no message, when its tree is
        /// in this list.
        /// </summary>
        private RuleResult ExistingValidation(ISelfTrackingCollection<TreeDetailVm> treeList) {
            var existing = _global.ValidationResults.FirstOrDefault(
                v =>
                v.ValidationId == "BR100.5" && v.Message.StartsWith(treeList[0].PlotMeasurementType.Name()));
            if ( existing != null ) {
                var instance = treeList.FirstOrDefault(td => td.Id == existing.InstanceId);
                if ( instance != null ) {
                    return new RuleResult {
                        Instance = instance
                    };
                }
            }
            return null;
        }
        #endregion
    }
}
