namespace SYDAFEN.Common.Processor.Core {
    using SYDAFEN.Common.Data.Repository;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Model.TreeDetail;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Numerics;
    using SYDAFEN.Common.Utility.Strings;
    using SYDAFEN.Common.Utility.Tracking;
    using SYDAFEN.Common.ViewModel.Model.GroundCall;
    using SYDAFEN.Common.ViewModel.Model.Site;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class DomainProcessor
        : MultiRepositoryProcessor<IDomainRepository>,
        IDomainProcessor {

        /// <summary>
        /// Builds the tree list for the current visit's plot measurement from the trees of earlier
        /// visits, or from the current visit alone when no earlier tree is found. Tracking is off
        /// while the list is built and switched on only just before it is returned, so building it
        /// is not recorded as edits.
        /// </summary>
        protected IIdSelfTrackingCollection<TreeDetailVm> PlotMeasurementTypeTreeDetailVms(IEnumerable<TreeDetailVm> treeDetails, PlotMeasurementType plotMeasurementType) {
            var treeDetailVmsDict = new Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<TreeDetailVm>>();
            // Groups the trees by site-visit sequence. Later steps index this dictionary by
            // Previous and Current directly, so those keys must be present whenever they are
            // reached.
            _DataGlobal.SiteVisitPurposeSiteVisitSequence.ForEach(svt => treeDetailVmsDict[svt] = treeDetails.Where(td => td.SiteVisitId == _Global.GetSiteVisitId(svt)).ToIdSelfTracking());
            var treeDetailVms = new IdSelfTrackingCollection<TreeDetailVm>();
            treeDetailVms.TrackingOff();
            // The oldest-visit path needs both an Oldest entry and at least two site visits.
            if (treeDetailVmsDict.ContainsKey(SiteVisitSequence.Oldest) && _Global.SiteVisitCount >= 2) {
                treeDetailVmsDict[SiteVisitSequence.Previous].Join(
                    treeDetailVmsDict[SiteVisitSequence.Oldest],
                    previous => previous.TreeId,
                    oldest => oldest.TreeId,
                    (previous, oldest) => new[] { oldest, previous })
                    .ForEach(previousOldest => {
                        // An oldest record with neither a tagging sector nor a tag number takes
                        // flags from the previous record: each becomes 1 when the previous value
                        // is above 1, otherwise 0. For example, previous sector 3 and tag 0 give 1
                        // and 0.
                        if (previousOldest[0].TaggingSector < 1 && previousOldest[0].TagNumber < 1) {
                            if (previousOldest[1].TaggingSector > 1 || previousOldest[1].TagNumber > 1) {
                                var taggingSectorNumber = previousOldest[1].TaggingSector > 1 ? 1 : 0;
                                var treeNumber = previousOldest[1].TagNumber > 1 ? 1 : 0;
                                previousOldest[0].ApplyTaggingSectorKeepSort(taggingSectorNumber, treeNumber);
                            }
                        }
                    });

                // A tree that was recorded live at the oldest visit but not live at the previous
                // visit gets a remeasure placeholder on the current site visit.
                treeDetailVmsDict[SiteVisitSequence.Previous]
                    .Where(previousTreeDetail => previousTreeDetail.TreeStatus != TreeRecordStatus.RecordedLive
                        && treeDetailVmsDict[SiteVisitSequence.Oldest].Any(oldestTreeDetail => oldestTreeDetail.TreeId == previousTreeDetail.TreeId && oldestTreeDetail.TreeStatus == TreeRecordStatus.RecordedLive))
                    .ForEach(previousTreeDetail => {
                        treeDetailVms.Add(
                            TreeDetailVm.CreateRemeasureTreePlaceHolder(
                               Site,
                               previousTreeDetail.PlotClusterId,
                               previousTreeDetail.TreeId,
                               _Global.SiteVisitId.Value,
                               previousTreeDetail.Number,
                               previousTreeDetail.Plot,
                               previousTreeDetail.DecimalDistance,
                               previousTreeDetail.Azimuth,
                               previousTreeDetail.Species,
                               previousTreeDetail.TaggingSector,
                               previousTreeDetail.TagNumber));
                    });
            } else if (treeDetailVmsDict.ContainsKey(SiteVisitSequence.Previous)) {
                treeDetailVms.AddRange(treeDetailVmsDict[SiteVisitSequence.Previous]);
            }

            if (treeDetailVms.Any()) {
                treeDetailVms.ForEach(td => td.IsReadOnly = true);
                var currentSiteVisitId = _Global.GetSiteVisitId(SiteVisitSequence.Current).Value;
                var treePlotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Current);
                var category = plotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose);

                // Guid.Empty stands in when the current visit has no plot cluster for this
                // category.
                var plotMeasurementId = treePlotClusters.Keys.Any(c => c == category) ? treePlotClusters[category].First().Id : Guid.Empty;
                // Pairs each previous tree with its current record. When a previous tree has no
                // current record, a recorded-dead placeholder is created for it on the current
                // visit.
                var joinRecordedDead = from previousTreeDetail in treeDetailVmsDict[SiteVisitSequence.Previous]
                                       join currentTreeDetail in treeDetailVmsDict[SiteVisitSequence.Current] on previousTreeDetail.TreeId equals currentTreeDetail.TreeId into tiJoin
                                       select tiJoin.FirstOrDefault(td => td.SiteVisitId == currentSiteVisitId) ??
                                       TreeDetailVm.CreateRecordedDeadTreePlaceHolder(Site, currentSiteVisitId,
                                                               plotMeasurementId, previousTreeDetail.TreeDefaultId,
                                                               previousTreeDetail.Xcoord, previousTreeDetail.Ycoord);

                var previousSiteVisitId = _Global.GetSiteVisitId(SiteVisitSequence.Previous).Value;
                // The query is enumerated here, so any placeholders are created at this point. A
                // null previous remeasure value makes both the tagging-sector and number fields
                // take -97.
                joinRecordedDead.ForEach(td => {
                    td.ApplyTaggingSectorKeepSort(
                        td.PreviousTaggingSectorRemeasure == null ? -97 : td.PreviousTaggingSectorRemeasure,
                        td.PreviousTagNumberRemeasure == null ? -97 : td.PreviousTagNumberRemeasure);

                    td.ApplyNumberKeepSort(
                        td.PreviousTaggingSectorRemeasure == null ? -97 : td.TaggingSectorNumber,
                        td.PreviousTagNumberRemeasure == null ? -97 : td.Number);

                    td.PreviousSiteVisitId = previousSiteVisitId;
                });

                // These are current trees whose TreeId was not in the previous visit. Except also
                // drops duplicate TreeIds.
                var missingRecordedDead = treeDetailVmsDict[SiteVisitSequence.Current].Except(treeDetailVmsDict[SiteVisitSequence.Previous], new TreeDetailVmTreeIdComparer());
                missingRecordedDead.ForEach(td => td.IsMissingTree = true);

                if (_DataGlobal.SiteVisitPurpose == SiteVisitPurpose.BlowdownMeasurement)
                    treeDetailVms
                        .Where(td => td.Species.IsNullOrEmpty() && td.Diameter.IsNull() && td.SiteVisitId == _Global.SiteVisitId && !td.TreeDamages.Any() && !td.TreeLossIndicators.Any() && !td.LogAssessments.Any())
                        .ForEach(tx => tx.RemeasureTreePlaceHolder = true);
            } else {
                // Returns the Current collection itself rather than a copy, so changes to the
                // result also change that collection. The cast requires it to be an
                // IdSelfTrackingCollection.
                treeDetailVms = (IdSelfTrackingCollection<TreeDetailVm>)treeDetailVmsDict[SiteVisitSequence.Current];
                treeDetailVms.TrackingOff();
            }

            if (!_Global.IsCurrentSiteVisitQualityAssurance) {
                // Within an equal tagging sector and number, read-only rows from earlier visits
                // sort ahead of editable ones.
                var recordedDeadInPlot = _DataGlobal.SitePurpose.HasTaggingSector()
                    ? treeDetailVms.OrderBy(a => a.TaggingSectorNumber).ThenBy(b => b.Number).ThenBy(c => c.IsReadOnly ? 0 : 1).ToList()
                    : treeDetailVms.OrderBy(b => b.Number).ThenBy(c => c.IsReadOnly ? 0 : 1).ToList();

                // Replaces the contents only when the sort produced rows, so an empty list is left
                // as it is.
                if (recordedDeadInPlot.Any()) {
                    treeDetailVms.Clear();
                    treeDetailVms.AddRange(recordedDeadInPlot);
                }
            }

            // Placeholders from other visits lose the flag. Current-visit placeholders have their
            // tagging sector cleared with tracking off, so the clearing is not recorded as a
            // change.
            treeDetailVms.Where(td => td.IsPlaceHolder).ForEach(td => {
                if (td.SiteVisitId != _Global.SiteVisitId) {
                    td.IsPlaceHolder = false;
                } else {
                    td.TrackingOff();
                    td.ClearTaggingSectorKeepSort();
                    td.TrackingOn();
                }
            });

            treeDetailVms.TrackingOn();

            return treeDetailVms;
        }


        private IValidationClassProvider ValidationClassProvider {
            get {
                // Resolved once on first use and then reused.
                return _validationClassProvider ?? (_validationClassProvider = Injector.Resolve<IValidationClassProvider>());
            }
        }

        #region CONVENIENT FUNCTION CALLS

        public PlotMeasurement PlotMeasurement(Guid plotMeasurementId) {
            // The in-memory global is checked first, and the repository is used only when that
            // returns null.
            var plotMeasurement = _Global.PlotMeasurement(plotMeasurementId)
                                  ?? _ActiveRepository.PlotMeasurement(plotMeasurementId);
            return plotMeasurement;
        }
        #endregion

        public IdSelfTrackingCollection<TotalsVm> GroundCallSummaryTotals {
            get {
                // Trees with a blank layer are left out of every total.
                var treeDetails = _Global.TreeDetails.Where(td => !td.Layer.IsNullOrWhiteSpace());
                var totalsVm = new IdSelfTrackingCollection<TotalsVm>();
                if (treeDetails.Any()) {
                    // Dead means layer "D" and in the plot. Live means every other in-plot tree
                    // with a non-blank layer.
                    var recordedDeadInPlot = treeDetails.Where(td => td.Layer == "D" && td.IsInPlot == true);
                    var recordedLiveTreeDiameters = treeDetails.Except(recordedDeadInPlot).Where(td => td.IsInPlot == true).Select(td => td.Diameter);
                    var recordedDeadInPlotTreeDiameters = recordedDeadInPlot.Select(td => td.Diameter);
                    // Radius, basal area factor and variable-radius setting come from the first
                    // cluster only, and the subplot count is the number of clusters. First()
                    // throws when there are no clusters.
                    var treePlotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Current).First().Value;
                    var firstPlotCluster = treePlotClusters.First();
                    var plotArea = Calculations.CircleAreaFromRadius(firstPlotCluster.PlotRadius);
                    var numberOfSubplots = treePlotClusters.Count;
                    var basalAreaLive = Calculations.BasalAreaPerHa(firstPlotCluster.IsVariableRadius, firstPlotCluster.BasalAreaFactor, plotArea, recordedLiveTreeDiameters, numberOfSubplots);
                    var basalAreaDead = Calculations.BasalAreaPerHa(firstPlotCluster.IsVariableRadius, firstPlotCluster.BasalAreaFactor, plotArea, recordedDeadInPlotTreeDiameters, numberOfSubplots);
                    var treesPerHaLive = Calculations.TreesPerHa(firstPlotCluster.IsVariableRadius, firstPlotCluster.BasalAreaFactor, plotArea, recordedLiveTreeDiameters, numberOfSubplots);
                    var treesPerHaDead = Calculations.TreesPerHa(firstPlotCluster.IsVariableRadius, firstPlotCluster.BasalAreaFactor, plotArea, recordedDeadInPlotTreeDiameters, numberOfSubplots);

                    // Convert.ToInt32 rounds to the nearest even integer, so 12.5 gives 12 and
                    // 13.5 gives 14. Null totals stay null.
                    totalsVm.Add(new TotalsVm { LiveBasalArea = basalAreaLive == null ? (int?)null : Convert.ToInt32(basalAreaLive), DeadBasalArea = basalAreaDead == null ? (int?)null : Convert.ToInt32(basalAreaDead), LiveDensity = treesPerHaLive == null ? (int?)null : Convert.ToInt32(treesPerHaLive), DeadDensity = treesPerHaDead == null ? (int?)null : Convert.ToInt32(treesPerHaDead) });
                }
                return totalsVm;
            }
        }
    }
}
