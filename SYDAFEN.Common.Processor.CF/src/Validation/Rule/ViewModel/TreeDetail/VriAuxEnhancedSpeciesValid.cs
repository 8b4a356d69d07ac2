/*
 * Checks, across every tree line of the current site visit, that each species/extant-stance label
 * has an enhanced in-plot tree and is not enhanced more than once. Each run first deletes the
 * earlier BR100.1 results for these trees from the shared validation results and notifies the
 * change service. It then builds fresh results. When the plot cluster does not allow dead or
 * fallen trees in the auxiliary plot, only trees with stance "S" are considered. Calibration
 * sites, and visits with no tree details, are skipped.
 */
using         SYDAFEN.Common.Domain.Core;
using         SYDAFEN.Common.Domain.Validation;
using         SYDAFEN.Common.ViewModel.Model.Cruise;
using         SYDAFEN.Common.ViewModel.Model.Events;
using         SYDAFEN.Common.ViewModel.Model.Site;
using         SYDAFEN.Common.ViewModel.Model.TreeDetail;
using         SYDAFEN.Common.Processor.Data;
using         SYDAFEN.Common.Processor.Validation.Rule.Core;
using         SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using         SYDAFEN.Common.Utility.EventAggregator;
using         SYDAFEN.Common.Utility.Extensions;
using         System;
using         System.Collections.Generic;
using         System.Linq;
using         SYDAFEN.Common.Utility.Tracking;
using         SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using         SYDAFEN.Common.Domain.Data;
using         SYDAFEN.Common.Domain.Enum;
using         SYDAFEN.Common.Domain.Attributes;
namespace
               SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail {
    public class VriAuxEnhancedSpeciesValid : InstanceRule {
        private readonly IDataGlobal _dataGlobal;
        private readonly IGlobal _global;
        private readonly IValidationChange _validationChange;
        /// <summary>
        /// Cached on the first read of UseDeadFallenInAux and kept for the life of this rule
        /// instance.
        /// </summary>
        private PlotClusterVm _treePlot;
        public VriAuxEnhancedSpeciesValid(
            IGlobal global,
            IDataGlobal dataGlobal,
            IValidationChange validationChange
            ) {
            _dataGlobal = dataGlobal;
            _global = global;
            _validationChange = validationChange;
        }
        /// <summary>
        /// Gets the plot cluster from the global state only on the first access and reuses it after
        /// that.
        /// </summary>
        private bool UseDeadFallenInAux {
            get {
                if (_treePlot == null) {
                    _treePlot = _global.GetAvailableTreePlotCluster();
                }
                return _treePlot.CanUseAuxiliaryPlotDeadOrFallen;
            }
        }
        /// <summary>
        /// Builds the key that matches trees to each other, for example species "AB" with stance "L
        /// S" gives "AB L S".
        /// </summary>
        private string TreeLabel(TreeDetailVm t) {
            return string.Format("{0} {1}", t.Species, t.TreeExtantStance);
        }
        public override RuleResult Validate(
            ValidationData validation,
            ISelfTracking instance
            ) 
        {
            // Returning before the cleanup below leaves any earlier BR100.1 results in place for
            // calibration sites and for empty tree lists.
            if ( _global.TreeDetails == null || _global.TreeDetails.Count == 0 ) { return null; }
            if ( _dataGlobal.SitePurpose == SitePurpose.Calibration ) { 
                return null; 
            }
            // The matching results are copied with ToList first, so the removal loop does not
            // enumerate the collection it is changing.
            var results = _global.ValidationResults
                .Where(
                    v => v.ValidationId == "BR100.1" &&
                         _global.TreeDetails.Any(tl => tl.Id == v.InstanceId)
                ).ToList();
            
            results.ForEach(
                v => {
                    _global.ValidationResults.Remove(v);
                    _validationChange.Removed(v);
                });
            // This query is deferred and is evaluated again by each query built from it below.
            var visitTreeLines = _global.TreeDetails.Where(
                t => t.SiteVisitId == _dataGlobal.SiteVisitId &&
                                                        !t.Species.IsNullOrEmpty());
            // Collects the labels that already have an enhanced in-plot tree. When dead or fallen
            // trees are not allowed, this is narrowed to stance "S".
            var measuredTrees = UseDeadFallenInAux? 
            visitTreeLines.Where(t => t.IsInPlot
                                      && t.IsEnhancedTree())
                .Select(t => TreeLabel(t)).Distinct().ToList()
                                        : visitTreeLines.Where(
                                            t => t.SiteVisitId == _dataGlobal.SiteVisitId
                                                 && t.IsInPlot
                                                 && t.IsEnhancedTree()
                                                 && !t.Species.IsNullOrEmpty()
                                                 && t.TreeStance == "S"
                                        )
                                        .Select(t => TreeLabel(t)).Distinct();
            // Keeps unenhanced auxiliary-plot trees in the plot whose label has no measured match.
            // GroupBy followed by First keeps one tree per label, so there is one error per label.
            var unmeasuredTrees = visitTreeLines.Where(t => t.SiteVisitId == _dataGlobal.SiteVisitId
                                                            && t.IsUnenhancedAuxPlotTree()
                                                            && t.IsInPlot
                                                            && !t.Species.IsNullOrEmpty()
                                                            && !measuredTrees.Contains(TreeLabel(t)))
                .GroupBy(tg => TreeLabel(tg)).Select(ts => ts.First());
            var ruleResults = new List<RuleResult>();
            if (unmeasuredTrees.Any()) {
                // Each error is attached to the Species property of the representative tree.
                unmeasuredTrees.ForEach(mt => ruleResults.Add(
                    new RuleResult {
                        Instance = mt,
                        Properties = new [] { "Species" },
                        Message = string.Format("Need to enhance:{0} {1}", mt.Species, mt.TreeExtantStance)
                    }
                    )
                    );
            }
            // just so error if user chooses a second enhancement value from dropdown
            var checkTrees = 
                !UseDeadFallenInAux ? 
                visitTreeLines
                    .Where(tw => !tw.Species.IsNullOrEmpty() && tw.TreeStance == "S")
                    .GroupBy(t=>TreeLabel(t))
                :visitTreeLines
                    .Where(tw => !tw.Species.IsNullOrEmpty())
                    .GroupBy(t => TreeLabel(t));
            // Uses the same stance filter as measuredTrees, and the counter starts again at zero
            // for each label group.
            checkTrees.ForEach(group => {
                int enhanceCount = 0;
                // A QuickVisuallyUnenhanced tree sets the count to 1 and skips the rest of the
                // lambda for that tree only. Any other tree adds 1 when DamageAgent0 is set, and
                // each count above 1 reports that tree and resets the count to 1. Example: three
                // trees with DamageAgent0 give counts 1, then 2 (second tree reported), then 2
                // again (third tree reported).
                group.ForEach(tg => {
                    if (tg.PlotMeasurementType==PlotMeasurementType.QuickVisuallyUnenhanced) {
                        enhanceCount = 1;
                        return;
                    }
                    if (!tg.DamageAgent0.IsNullOrEmpty()) {
                        enhanceCount += 1;
                    }
                    if (enhanceCount > 1) {
                        ruleResults.Add(
                            new RuleResult {
                                Instance = tg,
                                Properties = new [] { "Species" },
                                Message = string.Format("Enhanced multiple times:{0} {1}", tg.Species, tg.TreeExtantStance)
                            }
                            );
                        enhanceCount = 1;
                    }
                });
            });
            // Returns null, not an empty list, when no tree was flagged.
            return ruleResults.Any() ? ruleResults : null;
        }
    }
}
