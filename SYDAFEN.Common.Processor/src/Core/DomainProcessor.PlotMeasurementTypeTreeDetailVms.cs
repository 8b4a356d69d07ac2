/*
 * Merges a tree's detail rows from up to three site visits into one list for display and editing.
 * Rows are first grouped by visit. Older visits' rows are made read-only and interleaved, and each
 * tree from the previous visit gets a current-visit row, either its real one or a new placeholder.
 * Trees that exist only in the current visit are slotted in by number. Outside quality assurance
 * the list is then re-sorted, and change tracking stays off on the collection until the result is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.CompleteTree;
using SYDAFEN.Common.Domain.ViewModel.Projection;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.ViewModel.TreeMeasurement;
using SYDAFEN.Common.Processor.AppGlobal;
using SYDAFEN.Common.Processor.Data.EntityStateCache.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor
    {
        /// <summary>
        /// Result order, before any re-sort, is an oldest row, its previous row and then its
        /// current row per tree. A collection holding only current rows is returned when no earlier
        /// rows exist.
        /// </summary>
        protected IIdSelfTrackingCollection<TreeDetailVm> PlotMeasurementTypeTreeDetailVms(
            IEnumerable<TreeDetailVm> treeDetails, PlotMeasurementType plotMeasurementType)
        {
            // Keys are present only for sequences whose site visit id resolves. Later lookups of
            // Previous or Current assume those keys exist.
            Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<TreeDetailVm>> treeDetailVmsDict =
                new Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<TreeDetailVm>>();

            _DataGlobal.SiteVisitPurposeSiteVisitSequence.ForEach(
                siteVisitSequence =>
                {
                    Guid? siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
                    if (siteVisitId != null)
                    {
                        treeDetailVmsDict.Add(siteVisitSequence,
                            treeDetails.Where(td => td.SiteVisitId == siteVisitId.Value).ToIdSelfTrackingCollection());
                    }
                });

            IdSelfTrackingCollection<TreeDetailVm> treeDetailVms = new IdSelfTrackingCollection<TreeDetailVm>();

            // Tracking is off so that the inserts, read-only flags and placeholders below are not
            // recorded as user changes. It is turned back on just before returning.
            treeDetailVms.TrackingOff();

            // Join previous and oldest

            if (treeDetailVmsDict.ContainsKey(SiteVisitSequence.Oldest) && _Global.SiteVisitCount >= 2)
            {
                // Pairs are added as oldest then previous, so each shared tree shows its older row
                // first.
                treeDetailVmsDict[SiteVisitSequence.Previous].Join(
                    treeDetailVmsDict[SiteVisitSequence.Oldest],
                    previous => previous.TreeId,
                    oldest => oldest.TreeId,
                    (previous, oldest) => new[] { oldest, previous }).ForEach(
                        join => treeDetailVms.AddRange(join));

                // Previous-visit trees with no oldest row are added here. This runs after all
                // joined pairs are in place, so the search below sees them.
                treeDetailVmsDict[SiteVisitSequence.Previous].Where(
                    told => treeDetailVmsDict[SiteVisitSequence.Oldest].FirstOrDefault(
                        tprev => tprev.TreeId == told.TreeId) == null).ForEach(
                            t =>
                            {
                                // Finds the last row in the same tagging sector with a number at
                                // or below this tree's. A previous-only tree numbered 5 in sector
                                // 2 goes right after the last sector-2 row numbered 5 or less.
                                // With no such row, it goes at the start.
                                TreeDetailVm lastFitIn = treeDetailVms.LastOrDefault(
                                    prev => prev.TaggingSectorNumber == t.TaggingSectorNumber &&
                                        prev.Number <= t.Number);
                                int index = lastFitIn != null ? treeDetailVms.IndexOf(lastFitIn) + 1 : 0;
                                treeDetailVms.Insert(index, t);
                            });
            }
            else
            {
                if (treeDetailVmsDict.ContainsKey(SiteVisitSequence.Previous))
                    treeDetailVms.AddRange(treeDetailVmsDict[SiteVisitSequence.Previous]);
            }

            if (treeDetailVms.Any())
            {
                // Every row gathered so far comes from an earlier visit, so all are locked before
                // any current-visit rows are added.
                treeDetailVms.ForEach(td => td.IsReadOnly = true);

                Guid currentSiteVisitId = _Global.GetSiteVisitId(SiteVisitSequence.Current).Value;
                IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> plotClustersDict =
                    _Global.GetTreePlotClusters(SiteVisitSequence.Current);
                PlotCategory plotCategory = plotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose);
                // Placeholders attach to the first cluster of the matching plot category. With no
                // such category they get Guid.Empty.
                Guid plotMeasurementId = plotClustersDict.Keys.Any(k => k == plotCategory)
                                             ? plotClustersDict[plotCategory].First().Id
                                             : Guid.Empty;

                // Add placeholders for current that did not exist

                IEnumerable<TreeDetailVm> currentTreeDetailVms = treeDetailVmsDict[SiteVisitSequence.Previous].GroupJoin(
                    treeDetailVmsDict[SiteVisitSequence.Current],
                    previous => previous.TreeId,
                    current => current.TreeId,
                    (previous, current) =>
                    {
                        // SingleOrDefault throws if the current visit holds two rows for the same
                        // tree.
                        TreeDetailVm treeDetailVm = current.SingleOrDefault();

                        if (treeDetailVm == null)
                        {
                            // A placeholder copies the previous visit's location and numbering
                            // under a fresh id. It is marked untracked, so it is not treated as
                            // saved data.
                            treeDetailVm = new TreeDetailVm
                                               {
                                                   Tracked = false,
                                                   PlotMeasurementType = plotMeasurementType,
                                                   PlotMeasurementId = plotMeasurementId,
                                                   SiteVisitId = currentSiteVisitId,
                                                   TreeDetailId = Guid.NewGuid(),
                                                   PlotId = previous.PlotId,
                                                   Azimuth = previous.Azimuth,
                                                   Distance = previous.Distance,
                                                   SiteSectorNumber = previous.SiteSectorNumber,
                                                   TaggingSectorNumber = previous.TaggingSectorNumber,
                                                   TreeId = previous.TreeId,
                                                   Number = previous.Number,
                                                   IsPlanted = previous.IsPlanted,
                                                   IsPlaceHolder = true
                                               };
                        }

                        return treeDetailVm;
                    });

                Guid previousSiteVisitId = _Global.GetSiteVisitId(SiteVisitSequence.Previous).Value;
                // Each current row, real or placeholder, is inserted just after that tree's
                // previous-visit row. The GroupJoin is lazy and is only evaluated here.
                currentTreeDetailVms.ForEach(
                    current =>
                    treeDetailVms.Insert(
                        treeDetailVms.IndexOf(
                            td => td.TreeId == current.TreeId && td.SiteVisitId == previousSiteVisitId) + 1, current));

                // Current-only trees have no previous counterpart. Unlike the sector-aware insert
                // above, the position search here compares Number only.
                treeDetailVmsDict[SiteVisitSequence.Current].Except(
                    treeDetailVmsDict[SiteVisitSequence.Previous], new TreeDetailVmTreeIdComparer()).ForEach(
                        td =>
                        {
                            TreeDetailVm lastFitIn = treeDetailVms.LastOrDefault(
                                prev => prev.Number <= td.Number);
                            int index = lastFitIn != null ? treeDetailVms.IndexOf(lastFitIn) + 1 : 0;
                            treeDetailVms.Insert(index, td);
                        });

                // In a calculation visit, rows of the global site visit that hold no species,
                // diameter, damages, loss indicators or log assessments are flagged as remeasure
                // placeholders.
                if (_DataGlobal.SiteVisitPurpose == SiteVisitPurpose.UsedInCalc)
                    treeDetailVms.Where(
                        td => td.Species.IsNullOrEmpty() && td.Diameter.IsNull() &&
                              td.SiteVisitId == _Global.SiteVisitId &&
                              !td.TreeDamages.Any() && !td.TreeLossIndicators.Any() && !td.LogAssessments.Any()).
                        ForEach(
                            tx => tx.RemeasureTreePlaceHolder = true);
            }
            else
            {
                // With no earlier rows to merge, the current visit's own collection is returned
                // directly. It is cast back to the concrete type so its tracking can be toggled.
                treeDetailVms = (IdSelfTrackingCollection<TreeDetailVm>)treeDetailVmsDict[SiteVisitSequence.Current];
                treeDetailVms.TrackingOff();
            }

            // Unless this is Q/A, re-order correctly (read only before editable)

            if (_Global.IsCurrentSiteVisitQualityAssurance == false)
            {
                // OrderBy and ThenBy are stable, so rows with equal sector, number and read-only
                // state keep their merge order. For example, a read-only number-3 row sorts before
                // an editable number-3 row.
                List<TreeDetailVm> re
                    = _DataGlobal.SitePurpose.HasTaggingSector()
                          ? treeDetailVms.OrderBy(
                              a => a.TaggingSectorNumber).ThenBy(
                                  b => b.Number).ThenBy(
                                      c => c.IsReadOnly ? 0 : 1).ToList()
                          : treeDetailVms.OrderBy(
                              b => b.Number).ThenBy(
                                  c => c.IsReadOnly ? 0 : 1).ToList();

                // An empty sort result leaves the collection untouched instead of clearing it.
                if (re.Any())
                {
                    treeDetailVms.Clear();
                    treeDetailVms.AddRange(re);
                }
            }

            // Clear the old PlaceHolder flags (for data that isnt newly created)

            treeDetailVms.Where(td => td.IsPlaceHolder).ForEach(
                td =>
                    {
                        // Placeholder flags survive only on rows of the global site visit. Rows
                        // from other visits are shown as ordinary rows.
                        if (td.SiteVisitId != _Global.SiteVisitId)
                        {
                            td.IsPlaceHolder = false;
                        }
                        else
                        {
                            // Tracking is paused around ClearTaggingSectorKeepSort so that this
                            // adjustment is not logged as an edit to the placeholder.
                            td.TrackingOff();
                            td.ClearTaggingSectorKeepSort();
                            td.TrackingOn();
                        }
                    });

            treeDetailVms.TrackingOn();

            return treeDetailVms;
        }

        private IValidationClassProvider ValidationClassProvider
        {
            get
            {
                // The provider is resolved from the injector on first use and cached in the field.
                // A null result causes resolution to be attempted again on the next access.
                return _validationClassProvider ??
                    (_validationClassProvider = Injector.Resolve<IValidationClassProvider>());
            }
        }

        public PlotMeasurement PlotMeasurement(Guid plotMeasurementId)
        {
            // The in-memory global state is consulted first. The active repository is queried only
            // when that lookup yields null.
            return _Global.PlotMeasurement(plotMeasurementId) ?? _ActiveRepository.PlotMeasurement(plotMeasurementId);
        }
    }
}
