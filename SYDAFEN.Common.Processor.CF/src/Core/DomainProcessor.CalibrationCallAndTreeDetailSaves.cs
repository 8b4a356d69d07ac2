/*
 * Saves and validates site-visit data held in the active repository: calibration calls with their
 * ocular layers, covers and tree species; tree detail rows with their children and paging info;
 * and tree numbers aligned to the last visit. Each save skips work when nothing must be saved,
 * saves parents before children without resetting, and resets change tracking only after every
 * part succeeded. Each validation entry point opens a database, sets _Global.SiteVisitId for one
 * visit, runs a resolved validator over each part, saves the results, then clears the id and
 * disconnects. Placeholder view models stand in when the repository has no row, and small tree
 * grid rows are reordered to follow another grid's species order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor
    {
        public CalibrationCall CalibrationCallForSiteVisit(Guid siteVisitId)
        {
            var calibrationCall = _ActiveRepository.SiteVisitCalibrationCall(siteVisitId);
            // When the visit has no calibration call, a placeholder flagged IsPlaceHolder is
            // returned instead of null, with its call identifier taken from the current site's
            // identifier.
            return calibrationCall ?? new CalibrationCall()
            {
                CallIdentifier = Site.SiteIdentifier.ToString(),
                SiteVisitId = siteVisitId,
                IsPlaceHolder = true
            };
        }

        public bool SaveCalibrationCall(CalibrationCall calibrationCall)
        {
            // A null call or one with no pending changes counts as already saved, so callers get
            // true without touching the repository.
            bool saved = calibrationCall == null || ! calibrationCall.MustSave;
            if (saved)
                return true;
            // A deleted call first clears its layer and cover collections, so that those children
            // are saved along with the parent's deletion.
            if (calibrationCall.IsDeleted)
            {
                calibrationCall.OcularLayers.Clear();
                calibrationCall.NonVegetatedCovers.Clear();
            }
            // Layers already marked deleted have their tree species cleared, so those species are
            // saved with the layer's removal.
            calibrationCall.OcularLayers.Deleted.Cast<OcularLayer>().ForEach(layer => layer.TreeSpecies.Clear());
            // The && chain stops at the first failed save, so later collections are not written
            // after a failure.
            saved = SaveNoReset(calibrationCall) &&
                    this.SaveNoReset(calibrationCall.OcularLayers) &&
                    this.SaveNoReset(calibrationCall.NonVegetatedCovers);
            if (saved)
            {
                // Each layer's species are saved in turn; once saved turns false, the
                // short-circuit skips the remaining layers.
                calibrationCall.OcularLayers.ForEach(layer => 
                    { saved = saved && this.SaveNoReset(layer.TreeSpecies); });
                // Tracking is reset only when every save succeeded, so a failed save leaves the
                // pending changes in place for a retry.
                if (saved)
                    calibrationCall.ResetTracking();
            }
            return saved;
        }

        public void ValidateGroundCall(string dataBasePath)
        {
            SetActiveRepository(dataBasePath);
            var site = EntireSite;
            // Single() throws unless the ground-call database holds exactly one site visit.
            var siteVisit = site.SiteVisits.Single();
            // The validator and _Global read the current visit through this id, so it must be set
            // before any Validate call and cleared afterwards.
            _Global.SiteVisitId = siteVisit.Id;
            var validator = Injector.Resolve<IValidator>();
            // ValidateAll is set to true again before every Validate call, including inside each
            // lambda, so each call runs with it on.
            validator.ValidateAll = true;
            validator.Validate(siteVisit.PlotMeasurements);
            validator.ValidateAll = true;
            validator.Validate(_Global.TreeDetails);
            // The collection is validated as a whole above, then each plot measurement and tree
            // detail is validated on its own.
            siteVisit.PlotMeasurements.ForEach(pm => { validator.ValidateAll = true; validator.Validate(pm); });
            _Global.TreeDetails.ForEach(td => { validator.ValidateAll = true; validator.Validate(td); });
            validator.ValidateAll = true;
            validator.Validate(_Global.VriHeaderVm(SiteVisitSequence.Current));
            validator.ValidateAll = true;
            validator.Validate(_Global.SiteNavigationVm(SiteVisitSequence.Current));
            validator.ValidateAll = true;
            validator.Validate(siteVisit.CalibrationCall);
            validator.ValidateAll = true;
            // Results are saved before the visit id is cleared and the repositories are
            // disconnected, the order that _Global's state needs.
            _Global.SaveValidationResults();
            _Global.SiteVisitId = null;
            DisconnectAllRepositories();
        }

        /// <summary>Validates an imported site visit with validation</summary>
        /// <param name="dataBasePath">The path to the imported site visit data base</param>
        public void ValidateImportedVisit(string dataBasePath)
        {
            // Publishing validation events is paused for the whole import run and turned back on
            // only at the end.
            _validationManager.PausePublishEvents = true;
            SetActiveRepository(dataBasePath, true);
            // Unlike the ground call, an imported database may hold several visits, and only the
            // last one is validated; tree details and the calibration call are not validated here.
            var siteVisit = EntireSite.SiteVisits.LastVisit();
            _Global.SiteVisitId = siteVisit.Id;
            var validator = Injector.Resolve<IValidator>();
            // _Global collects results into this processor's ValidationResults.
            _Global.ValidationResults = ValidationResults;
            validator.ValidateAll = true;
            validator.Validate(siteVisit.PlotMeasurements);
            validator.ValidateAll = true;
            siteVisit.PlotMeasurements.ForEach(pm => { validator.ValidateAll = true; validator.Validate(pm); });
            validator.ValidateAll = true;
            validator.Validate(_Global.VriHeaderVm());
            validator.ValidateAll = true;
            validator.Validate(_Global.SiteNavigationVm());
            validator.ValidateAll = true;
            _Global.SaveValidationResults();
            _Global.SiteVisitId = null;
            DisconnectAllRepositories();
            _validationManager.PausePublishEvents = false;
        }

        public void AlignTreeNumbers()
        {
            var trees = _ActiveRepository.Trees;
            var lastSiteVisitId = _ActiveRepository.SiteVisits.LastVisit().Id;
            // Only measurements from the most recent visit are used as the source of tree numbers.
            var treeMeasurements = _ActiveRepository.TreeMeasurements.Where((tm) => tm.SiteVisitId == lastSiteVisitId);
            trees.ForEach((tree) =>
            {
                // A measurement matches only when it belongs to this tree and the tree's number is
                // missing or differs, so trees whose numbers already agree are left alone.
                // SingleOrDefault throws if more than one such measurement exists for a tree in
                // that visit.
                var treeMeasurement = treeMeasurements.SingleOrDefault((tm) => tm.TreeId == tree.Id && (tree.Number == null || tree.Number != tm.TreeNumber));
                if (treeMeasurement != null)
                {
                    tree.Number = treeMeasurement.TreeNumber;
                }
            });

            // Every tree is passed to Save, changed or not.
            Save(trees);
        }

        public bool SaveTreeDetails(IIdSelfTrackingCollection<TreeDetailVm> treeDetailVms)
        {
            // As with calibration calls, a null or unchanged collection returns true without
            // saving.
            bool saved = treeDetailVms == null || ! treeDetailVms.MustSave;
            if( !saved)
            {
                EnsureTreeIdCorrect(treeDetailVms);
                // Paging info is refreshed for updated rows before the save.
                UpdatePagingInfoForModifiedTrees(treeDetailVms);
                saved = true;
                treeDetailVms.Deleted.Cast<TreeDetailVm>().ToList().ForEach(deletedTreeDetail =>
                {
                });
                try
                {
                    // If the save throws, the pending created, updated and deleted rows are logged
                    // and the exception is rethrown unchanged.
                    saved = saved && this.SaveNoReset(treeDetailVms);
                }
                catch (System.Exception)
                {
                    LogTreeDetailForSaveException(treeDetailVms);
                    throw;
                }
                var sbFail = new StringBuilder(); 
                // Rows that still must save have their children saved. Calling
                // SaveTreeDetailChildren before && saved means every row's children are tried even
                // after an earlier failure, and each failure adds its text to sbFail.
                treeDetailVms.Where(td => td.MustSave).ForEach((td) =>
                {
                    saved = SaveTreeDetailChildren(td, sbFail) && saved;
                });
                if (saved)
                {
                    // Tracking is reset only if the rows and all of their children saved;
                    // otherwise the collected failure text is logged.
                    treeDetailVms.ResetTracking();
                    Log.Debug("Tree Detail Save successful.");
                }
                else
                {
                    Log.Debug("Tree Detail Save failed.\r\n" + sbFail.ToString());
                }
            }
            return saved;
        }

        private bool SaveTreeDetailVm( IIdSelfTrackingCollection<TreeDetailVm> treeDetailVms)
        {
            bool saved = this.SaveNoReset((IIdSelfTrackingCollection<TreeDetailVm>)treeDetailVms);
            return saved;
        }
        private void LogTreeDetailForSaveException(IIdSelfTrackingCollection<TreeDetailVm> treeDetailVms)
        {
            // The log opens with either the current page and page count or a not-paged marker,
            // followed by one entry per deleted, created and updated row. Page details are added
            // to each entry only when the tree list is paged.
            var sb =
                new StringBuilder(TreeListPager.NeedToPage
                                      ? String.Format("PAGED CurPage {0} of {1}\r\n", TreeListPager.CurrentPage, TreeListPager.PageCount)
                                      : "NOT Paged\r\n");
            treeDetailVms.Deleted.ForEach(tracked => sb.AppendFormat("Deleted {0}{1}",
                                                                     ((TreeDetailVm)tracked).LoggingText,
                                                                     TreeListPager.NeedToPage ? "\r\nPage Info\r\n" + PagedTreeInfoText((TreeDetailVm)tracked) : string.Empty
                                                           ));
            // A newline is put before the created entries only when deleted entries were written
            // first; updated entries do the same after either group.
            treeDetailVms.Created.ForEach(tracked => sb.AppendFormat("{0}Created {1}\r\n{2}",
                                                                     treeDetailVms.Deleted.Any() ? Environment.NewLine : string.Empty,
                                                                     ((TreeDetailVm)tracked).LoggingText,
                                                                     TreeListPager.NeedToPage ? "\r\nPage Info\r\n" + PagedTreeInfoText((TreeDetailVm)tracked) : string.Empty
                                                           ));
            treeDetailVms.Updated.ForEach(tracked => sb.AppendFormat("{0}Updated {1}{2}",
                                                                     (treeDetailVms.Deleted.Any() || treeDetailVms.Created.Any()? Environment.NewLine : string.Empty),
                                                                     ((TreeDetailVm) tracked).LoggingText,
                                                                     TreeListPager.NeedToPage ? "\r\nPage Info\r\n" + PagedTreeInfoText((TreeDetailVm) tracked) : string.Empty
                                                           ));
            Log.Debug(String.Format("Previous exception source Tree:{0}", sb));
        }

        private void UpdatePagingInfoForModifiedTrees(IIdSelfTrackingCollection<TreeDetailVm> treeDetailVms)
        {
            // Only updated rows have their paged copies refreshed; created and deleted rows are
            // not passed on.
            treeDetailVms.Updated.ForEach(td => UpdatePagedTree(td as TreeDetailVm));
        }

        public void SetLastValidationTime(Guid siteVisitId, DateTime? lastValidationTime)
        {
            _ActiveRepository.SetLastValidationTime(siteVisitId, lastValidationTime);
        }

        public SiteNavigationVm SiteNavigationVm(SiteVisitSequence siteVisitSequence)
        {
            var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            // If no visit matches the sequence, null is returned rather than a placeholder.
            var vm = siteVisitId == null ? null :  SiteNavigationVm((Guid) siteVisitId);
            return vm;
        }

        private SiteNavigationVm SiteNavigationVm(Guid siteVisitId)
        {
            // When the repository has no navigation row, a placeholder with both reference tag
            // numbers set to 0 is returned for the visit.
            return _ActiveRepository.SiteNavigationVm(siteVisitId) ??
                   (new SiteNavigationVm()
                   {
                       ReferencePointReferenceFeatureReferenceTagNumber = 0,
                       TiePointReferenceFeatureReferenceTagNumber = 0,
                       SiteVisitId = siteVisitId,
                       IsPlaceHolder = true
                   });
        }

        public string SiteVisitComments(Guid? siteVisitId)
        {
            return _ActiveRepository.SiteVisitComments(siteVisitId);
        }

        private IIdSelfTrackingCollection<SmallTreeGridVm> SmallTreeGridVms(SiteVisitSequence? siteVisitSequence, PlotMeasurement plotMeasurement)
        {
            // A null sequence means the current visit. If that visit has no id, an empty tally
            // collection is turned into the grid.
            siteVisitSequence = siteVisitSequence ?? SiteVisitSequence.Current;
            var siteVisitId = _Global.GetSiteVisitId((SiteVisitSequence) siteVisitSequence);
            var smallTreeTallyVms = siteVisitId == null ? new IdSelfTrackingCollection<SmallTreeTallyVm>() : _ActiveRepository.SmallTreeTallyVms((Guid)siteVisitId);
            var smallTreeGridVms = TransformSmallTreeTallyVmsToGrid(smallTreeTallyVms, plotMeasurement);
            return smallTreeGridVms;
        }
        private int SmallTreeTallyRowNumberToDigit(int row)
        {
            // The row index is used directly as a key into _smallTreeTallyMapRowNumberToDigit.
            var digit = _smallTreeTallyMapRowNumberToDigit[row];
            return digit;
        }
        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement(Guid smallWoodyDebrisMeasurementId)
        {
            var smallWoodyDebrisMeasurement = _ActiveRepository.SmallWoodyDebrisMeasurement(smallWoodyDebrisMeasurementId);
            return smallWoodyDebrisMeasurement;
        }

        private IIdSelfTrackingCollection<SmallTreeGridVm> SortSmallTreeSpecies(IIdSelfTrackingCollection<SmallTreeGridVm> sortTo,
                                              IIdSelfTrackingCollection<SmallTreeGridVm> sortFrom)
        {
            // An empty source order, or a repeated species in either grid, leaves sortTo returned
            // as it came in. The source is grouped on upper case only, while the target is grouped
            // on trimmed upper case.
            if (sortFrom.Count == 0)
                return sortTo;
            if ((from n in sortFrom
                 where ((n.TreeSpecies ?? string.Empty).Trim() != string.Empty)
                 group n by n.TreeSpecies.ToUpper() into g
                 where g.Count() > 1
                 select new { g.Key, count = g.Count() }).Any())
                return sortTo;
            if ((from n in sortTo
                 where ((n.TreeSpecies ?? string.Empty).Trim() != string.Empty)
                 group n by n.TreeSpecies.Trim().ToUpper() into g
                 where g.Count() > 1
                 select new { g.Key, count = g.Count() }).Any())
                return sortTo;
            // Ten rows flagged with the species marker "XXPHXX" act as empty slots that later rows
            // fill.
            var sortedList = new List<SmallTreeGridVm>();
            for (var i = 1; i <= 10; i++)
            {
                SmallTreeGridVm vm = new SmallTreeGridVm { TreeSpecies = "XXPHXX" };
                sortedList.Add(vm);
            }
            {
                int i = -1;
                foreach (var orderFrom in sortFrom)
                {
                    i++;
                    var species = (orderFrom.TreeSpecies ?? string.Empty).Trim().ToUpper();
                    // Each source row's position i takes the target row whose trimmed, upper-cased
                    // species matches. A blank source species never matches, so its slot stays
                    // empty.
                    int ord = sortTo.IndexOf(x => (species != string.Empty) && ((x.TreeSpecies ?? string.Empty).Trim().ToUpper() == species));
                    if (ord >= 0)
                    {

                        sortedList[i] = sortTo[ord];
                        sortedList[i].TreeSpecies = sortTo[ord].TreeSpecies.ToUpper();
                    }
                }
            }
            {
                int i = 0;
                // Target rows not placed above fill the first empty slot, in their own order.
                // TakeWhile gives the index of the first marker row, or the list count when no
                // slot is left, in which case the row is appended. Rows with blank species are
                // dropped, and the loop stops after its eleventh row. Example: source PL, SX and
                // target SX, PL, AT give PL, SX, AT, then seven empty rows.
                foreach (var gridVm in sortTo)
                {
                    var species = (gridVm.TreeSpecies ?? string.Empty).Trim().ToUpper();
                    if (species.Trim() != string.Empty)
                    {
                        gridVm.TreeSpecies = species;
                        int ord = sortedList.IndexOf(x =>
                                                  (x.TreeSpecies ?? string.Empty).Trim().ToUpper() == species);
                        if (ord < 0)
                        {
                            ord = sortedList.TakeWhile(x => x.TreeSpecies != "XXPHXX").Count();
                            if (ord >= 0 && ord < sortedList.Count)
                            {
                                sortedList[ord] = gridVm;
                            }
                            else
                            {
                                sortedList.Add(gridVm);
                            }
                        }
                    }
                    if (++i > 10)
                        break;
                }
                {
                    // Only the first ten rows get a row number from the digit map, and any slot
                    // still holding the marker has its species emptied.
                    for (int row = 0; row < 10; row++)
                    {
                        SmallTreeGridVm vm = sortedList[row];
                        vm.RowNumber = SmallTreeTallyRowNumberToDigit(row).ToString();
                        if (vm.TreeSpecies == "XXPHXX")
                        {
                            vm.TreeSpecies = string.Empty;
                        }
                    }
                }
            }
            return sortedList.ToIdSelfTrackingCollection(true);
        }
    }
}
