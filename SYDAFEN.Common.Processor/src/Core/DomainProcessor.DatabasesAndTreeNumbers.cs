/*
 * Works on one site database at a time through the active repository. It turns small tree tally
 * records into a fixed ten-row grid and passes site-visit lookups through to the repository. It
 * builds one database file per site from an empty template and registers it, and filters
 * repository change events. It also validates every plot measurement and plot cluster in a
 * database, aligns tree numbers with the last visit's measurements, and hands tree list paging and
 * jumps to TreeListPager. SaveDatabases keeps the directory watcher stopped while it writes files.
 * ValidateAllPlotClustersAndTreeDetails sets the active repository first and disconnects all
 * repositories when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Transfer;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor
    {
        #region Tally Processor Methods

        /// <summary>
        /// Builds the grid in three passes: one row per distinct species, padding up to ten rows,
        /// then tree counts copied onto the row for each tally's species. When the tally collection
        /// is non-null but empty and a plot measurement is given, a seed tally with an empty GridId
        /// is added to the caller's collection, so the grid still carries the plot ids. A null
        /// tally collection yields an empty grid.
        /// </summary>
        private IIdSelfTrackingCollection<SmallTreeGridVm> TransformSmallTreeTallyVmsToGrid(
            IIdSelfTrackingCollection<SmallTreeTallyVm> smallTreeTallyVms, PlotMeasurement plotMeasurement)
        {
            IdSelfTrackingCollection<SmallTreeGridVm> smallTreeGridVms = new IdSelfTrackingCollection<SmallTreeGridVm>();
            if (smallTreeTallyVms != null && !smallTreeTallyVms.Any() && plotMeasurement != null)
            {
                var tally = new SmallTreeTallyVm()
                {
                    GridId = default(Guid),
                    PlotId = plotMeasurement.PlotId,
                    PlotMeasurementId = plotMeasurement.Id,
                };
                smallTreeTallyVms.Add(tally);
            }

            if (smallTreeTallyVms != null)
            {
                var rowNumber = 0;
                // Species keep their first-appearance order, and Take(10) caps the named rows at
                // ten. rowNumber counts the rows added here and is passed to
                // SmallTreeTallyRowNumberToDigit, whose result becomes the row's text label.
                smallTreeTallyVms.Select(stt => stt.TreeSpecies).Distinct().Take(10)
                    .ForEach((s) =>
                    {
                        smallTreeGridVms.Add(new SmallTreeGridVm()
                        { TreeSpecies = s, RowNumber = SmallTreeTallyRowNumberToDigit(rowNumber++).ToString() });
                    });

                // Put 10 small tree tally rows in the collection. This will create empty rows when missing.
                // The user can then add trees in the empty rows when they want.
                if (rowNumber < 10)
                {
                    // Example: three distinct species leave rowNumber at 3, so rows 3 through 9
                    // are added without a species, for ten rows in all.
                    for (var i = rowNumber; i < 10; i++)
                    {
                        smallTreeGridVms.Add(new SmallTreeGridVm()
                        { RowNumber = SmallTreeTallyRowNumberToDigit(i).ToString() });
                    }
                }

                smallTreeTallyVms.ForEach((vm) =>
                {
                    var spp = vm.TreeSpecies;
                    var cls = vm.Class;
                    var cnt = vm.TreeCount;

                    // Tallies whose species fell outside the first ten get -1 here and are
                    // dropped. Each matching tally overwrites the row's Id, PlotId and
                    // PlotMeasurementId, so the last tally processed for a species sets them.
                    var idx = smallTreeGridVms.IndexOf(x => x.TreeSpecies == spp);
                    if (idx >= 0 && (cls == "1" || cls == "2" || cls == "3" || cls == "4"))
                    {
                        smallTreeGridVms[idx].Id = vm.GridId;
                        smallTreeGridVms[idx].PlotId = vm.PlotId;
                        smallTreeGridVms[idx].PlotMeasurementId = vm.PlotMeasurementId;
                        // Class "2" fills TreeCount1 and "3" fills TreeCount2. Both "1" and "4"
                        // fill TreeCount3, so when a species has both, whichever comes later in
                        // the collection wins.
                        switch (cls)
                        {
                            case "2":
                                smallTreeGridVms[idx].TreeCount1 = cnt;
                                break;

                            case "3":
                                smallTreeGridVms[idx].TreeCount2 = cnt;
                                break;

                            case "1":
                            case "4":
                                smallTreeGridVms[idx].TreeCount3 = cnt;
                                break;

                            default:
                                break;
                        }
                    }
                });
            }

            // Tracking is reset only after every row is built and filled.
            smallTreeGridVms.ResetTracking();
            return smallTreeGridVms;
        }

        #endregion Tally Processor Methods

        #region Pass through Repository Methods

        /// <summary>
        /// Returns null, without touching the repository, when the sequence has no site visit id.
        /// </summary>
        public VriHeaderVm VriHeaderVm(SiteVisitSequence siteVisitSequence)
        {
            var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            if (!siteVisitId.HasValue)
            {
                return null;
            }
            return _ActiveRepository.VriHeaderVm(siteVisitId.Value);
        }

        /// <summary>
        /// Returns null rather than an empty sequence when the sequence has no site visit id, so
        /// callers must check for null.
        /// </summary>
        public IEnumerable<WalkThruVm> WalkThruVms(SiteVisitSequence siteVisitSequence)
        {
            IEnumerable<WalkThruVm> walkThruVms = null;
            var siteIovisitId = _Global.GetSiteVisitId(siteVisitSequence);
            if (siteIovisitId.HasValue)
            {
                walkThruVms = _ActiveRepository.WalkThruVms(siteIovisitId.Value);
            }
            return walkThruVms;
        }

        public CrewMember CrewMember(Guid crewMemberId)
        {
            return _ActiveRepository.CrewMember(crewMemberId);
        }

        #endregion Pass through Repository Methods

        #region Create Methods for Transform

        /// <summary>
        /// For each site with a last visit, the empty template is copied to the site's path, the
        /// site is saved into it, and the path is registered and announced. Sites without a visit
        /// are skipped. A failed save is logged and reported as fatal for that site, but the loop
        /// goes on: the file is still registered and announced. The returned list recomputes
        /// DatabasePath for every site, so skipped sites show up as null entries.
        /// </summary>
        public IEnumerable<string> SaveDatabases(IEnumerable<Site> sites, TransferProgress progress = null)
        {
            _DirectoryWatcher.Stop();
            var sitesList = sites.ToList();
            sitesList.ForEach((site) =>
            {
                var databasePath = DatabasePath(site);
                if (databasePath == null)
                {
                    return;
                }
                Log.Debug(databasePath);
                progress?.Invoke($"Transferring {site.ProjectName} - {site.SiteIdentifier}");
                // Overwrite existing database.
                System.IO.File.Copy(_Settings.EmptyDomainDatabase, databasePath, true);
                using (var repository = CreateRepository<IDomainRepository>(databasePath))
                {
                    repository.ValidateRepository();
                    try
                    {
                        repository.Save(site);
                    }
                    catch (Exception e)
                    {
                        var s = $"The imported data for site {site.SiteIdentifier} in project {site.ProjectName} is invalid and will cause errors. You should DELETE IT!\r\n\r\nKeeping this file may cause errors while working with the sample and/or prevent SYDAFEN from starting.\r\n\r\nError:{e.Message}\r\n\r\nAdditional error information is in the log files.";
                        Log.Error(s, e);
                        _TownCrier.Fatal(s, "Import Data Is Invalid");
                    }
                }

                GC.Collect();
                AddRepository(databasePath);
                // OnRepositoryChange in this class ignores Add payloads, so the AddRepository call
                // above is what registers the file here. The event is for other subscribers.
                _RepositoryChangeEvent.Publish(new RepositoryChangePayload(
                    path: databasePath,
                    changeType: RepositoryChangeType.Add,
                    identifier: GetIdentifier(databasePath)));
            });
            _DirectoryWatcher.Start();
            return sitesList.Select((site) => DatabasePath(site)).ToList();
        }

        /// <summary>
        /// The name comes from the site's last visit:
        /// ProjectName.SiteIdentifier.SitePurpose.Purpose, with PspSitePurpose inserted before
        /// Purpose when the visit's purpose is PSP. The result is placed into
        /// DomainDatabaseNameTemplate as argument {0} under the watched directory. Returns null
        /// when the site has no visit.
        /// </summary>
        public string DatabasePath(Site site)
        {
            var siteVisit = site.SiteVisits.LastVisit();
            if (siteVisit == null)
            {
                return null;
            }
            return System.IO.Path.Combine(
                _DirectoryWatcher.Directory,
                string.Format(
                    format: _Settings.DomainDatabaseNameTemplate,
                    arg0: (siteVisit.SitePurpose.IsPsp()) ? string.Join(".",
                        site.ProjectName,
                        site.SiteIdentifier.ToString(),
                        siteVisit.SitePurpose.ToString(),
                        site.PspSitePurpose.ToString(),
                        siteVisit.Purpose.ToString())
                        :
                        string.Join(".",
                        site.ProjectName,
                        site.SiteIdentifier.ToString(),
                        siteVisit.SitePurpose.ToString(),
                        siteVisit.Purpose.ToString())));
        }

        #endregion Create Methods for Transform

        #region Managing Contents

        /// <summary>
        /// Add events, and any event for the ground call projects database, are ignored. Other
        /// changes go to the base handler. A Remove for the path recorded in _pathBeingRemoved also
        /// clears that record.
        /// </summary>
        public override void OnRepositoryChange(RepositoryChangePayload payload)
        {
            if (payload.ChangeType != RepositoryChangeType.Add &&
                payload.Path != _Settings.GroundCallProjectsDatabase)
            {
                base.OnRepositoryChange(payload);
                if (_pathBeingRemoved == payload.Path && payload.ChangeType == RepositoryChangeType.Remove)
                {
                    _pathBeingRemoved = null;
                }
            }
        }

        #endregion Managing Contents

        public bool CreateSiteVisit(SiteVisit siteVisit)
        {
            return _ActiveRepository.Save(siteVisit);
        }

        #region Tree Tally

        /// <summary>
        /// Returns false when no repository is active, rather than throwing.
        /// </summary>
        public bool TreePlotMeasurementExists(PlotCategory plotCategory, Guid siteVisitId, int? plotNumber)
        {
            return _ActiveRepository != null && _ActiveRepository.TreePlotMeasurementExists(plotCategory,
                    siteVisitId,
                    plotNumber);
        }

        #endregion Tree Tally

        #region validation

        /// <summary>
        /// Resolved from the injector on first use and cached in _validator.
        /// </summary>
        private IValidator Validator => _validator ?? (_validator = Injector.Resolve<IValidator>());

        /// <summary>
        /// Gathers the first visit's individual-tree plot measurements. For VRI sites it also adds
        /// the regeneration, DWD, shrub and herb plots. Each plot is given its own tree details,
        /// marked for validation and validated, and the results are saved once at the end.
        /// SiteVisitId is cleared and all repositories are disconnected even when there are no
        /// plots.
        /// </summary>
        public void ValidateAllPlotClustersAndTreeDetails(string databasePath)
        {
            SetActiveRepository(databasePath, true);

            _DataGlobal.SitePurpose = SiteVisits.LastVisit().SitePurpose;

            var plotMeasurements = _Global.PlotMeasurementsNoCreate(PlotMeasurementType.SiteConditionsTreeIndividual, SiteVisitSequence.First).ToList();
            if (_DataGlobal.SitePurpose.IsVri())
            {
                plotMeasurements = plotMeasurements.Concat(
                    _Global.PlotMeasurementsNoCreate(PlotMeasurementType.RegenerationPlot, SiteVisitSequence.First))
                    .Concat(
                    _Global.PlotMeasurementsNoCreate(PlotMeasurementType.DwdPlot, SiteVisitSequence.First))
                    .Concat(
                    _Global.PlotMeasurementsNoCreate(PlotMeasurementType.ShrubPlot, SiteVisitSequence.First))
                    .Concat(
                    _Global.PlotMeasurementsNoCreate(PlotMeasurementType.HerbPlot, SiteVisitSequence.First)).ToList();
            }

            if (plotMeasurements.Any())
            {
                // The site visit id is taken from the first plot. The cluster filter below
                // compares each cluster against it.
                _Global.SiteVisitId = plotMeasurements.First().SiteVisitId;
                var treeDetailVms = _Global.TreeDetails;
                plotMeasurements.ForEach((pm) =>
                {
                    pm.TrackingOff();
                    pm.MustValidate = true;
                    // Only tree details whose PlotMeasurementId matches this plot are attached,
                    // and each of them is flagged to validate as well.
                    pm.TreeDetailVms = treeDetailVms.Where((td) => td.PlotMeasurementId == pm.Id).ToIdSelfTrackingCollection(true);
                    pm.TreeDetailVms.SetTreeMustValidate(true);

                    Validator.Validate(pm);

                    // This runs inside the per-plot loop, so every cluster for the visit is
                    // validated once for each plot measurement.
                    _Global
                        .GetTreePlotClusters(SiteVisitSequence.First)
                        .SelectMany(kvp => kvp.Value)
                        .Where(pc => pc.SiteVisitId == _Global.SiteVisitId)
                        .ToList()
                        .ForEach((pc) =>
                        {
                            pc.MustValidate = true;
                            Validator.Validate(pc);
                        });
                });
                _Global.SaveValidationResults();
            }

            _Global.SiteVisitId = null;
            DisconnectAllRepositories();
        }

        /// <summary>
        /// For each tree in the active repository, finds the last visit's measurement of that tree
        /// whose number differs from the tree's, or any measurement when the tree has no number.
        /// That measurement's TreeNumber is copied onto the tree, and then all trees are saved
        /// together. SingleOrDefault throws if a tree has more than one such measurement in the
        /// last visit.
        /// </summary>
        public void AlignTreeNumbers()
        {
            var trees = _ActiveRepository.Trees;
            var lastSiteVisitId = _ActiveRepository.SiteVisits.LastVisit().Id;
            var treeMeasurements = _ActiveRepository.TreeMeasurements.Where((tm) => tm.SiteVisitId == lastSiteVisitId);
            trees.ForEach((tree) =>
            {
                var treeMeasurement = treeMeasurements.SingleOrDefault((tm) => tm.TreeId == tree.Id && (tree.Number == null || tree.Number != tm.TreeNumber));
                if (treeMeasurement != null)
                {
                    tree.Number = treeMeasurement.TreeNumber;
                }
            });

            Save(trees);
        }

        #endregion validation

        #region target

        #region Tree Pager

        public int NextTreeNumber(Guid? plotMeasurementId, IIdSelfTrackingCollection<TreeDetailVm> treeList, int curTreeIndex)
        {
            return TreeListPager.NextTreeNumber(plotMeasurementId, treeList, curTreeIndex);
        }

        #endregion Tree Pager

        // These are not kept in memory when the TreeListPager is being used.
        // These methods will not be called unless the TreeListPager is paging
        // so the collection count is large enough to need paging.
        private int?[] RepositoryPlaceHolderTreeNumbers(Guid currentPlotMeasurementId)
        {
            // Each measurement outside the current plot measurement (tp) is joined to every
            // measurement of the same tree (tc), and the rows are grouped by number. A number
            // survives only when the group has exactly one row. Example: a tree measured both here
            // and in another plot produces two rows and is excluded. Two single-measurement trees
            // that share a number also produce two rows and are excluded.
            var selectPlaceHolderTreeNumbersQuery =
                $@"SELECT tp.TreeNumber
        FROM TreeMeasurement tp
        JOIN TreeMeasurement tc
        ON tc.TreeId = tp.TreeId
        WHERE tp.PlotMeasurementId != '{currentPlotMeasurementId}'
        GROUP BY tp.TreeNumber
        HAVING COUNT(*) = 1";

            var results = SelectQueryPassThrough(selectPlaceHolderTreeNumbersQuery);
            var arr = new int?[results.Count()];
            var i = 0;
            // The results are enumerated once for the count and again here. Each row's first
            // column fills the next slot in order.
            results.ForEach(pl => arr[i++] = (int?)pl[0].DbNullable());
            return arr;
        }

        /// <summary>
        /// Placeholder numbers come from a repository query while the pager is paging, and
        /// otherwise from the plot's loaded tree details. Example with numbers 5 and 9: "There are
        /// 2 missed trees ( 5, 9 )" followed by a line asking whether to jump to the first missed
        /// tree. With more than four numbers, only the first four are listed and the list ends in
        /// "...)". When there are none, both the message and the out value are null.
        /// </summary>
        public string MissedReMeasureTreeInfo(PlotMeasurement plot, out int? firstPlaceHolderTreeNumber)
        {
            int?[] placeHolderTreeNumbers;
            if (TreeListPager.NeedToPage)
            {
                placeHolderTreeNumbers = RepositoryPlaceHolderTreeNumbers(plot.Id);
            }
            else
            {
                placeHolderTreeNumbers = plot.TreeDetailVms
                        .Where((td) => td.IsPlaceHolder)
                        .Select((td) => td.Number)
                        .ToArray();
            }

            if (placeHolderTreeNumbers.Any())
            {
                firstPlaceHolderTreeNumber = placeHolderTreeNumbers[0];
                var count = placeHolderTreeNumbers.Count();
                var s = new System.Text.StringBuilder($"There {((count > 1) ? "are" : "is")} {count} missed {((count > 1) ? "trees" : "tree")} (");
                var i = 0;
                while (i < 4 && i < count)
                {
                    s.AppendFormat(" {0},", placeHolderTreeNumbers[i++]);
                }
                if (count > 4)
                {
                    s.AppendLine("...)");
                }
                else
                {
                    // Removes the trailing comma left by the last listed number before closing the
                    // bracket.
                    s.Remove(s.Length - 1, 1);
                    s.AppendLine(" )");
                }
                s.AppendLine($"Do you want to jump to the{((count > 1) ? " first " : " ")}missed tree?");
                return s.ToString();
            }
            firstPlaceHolderTreeNumber = null;
            return null;
        }

        /// <summary>
        /// These jump and is-loaded members pass straight through to TreeListPager through its
        /// ITreeListJumpProcessor interface.
        /// </summary>
        public Guid? GotoPageForTreeNumber(int? treeNumber) { return (TreeListPager as ITreeListJumpProcessor).GotoPageForTreeNumber(treeNumber); }
        public Guid? GotoPageForTreeSector(int sector) { return (TreeListPager as ITreeListJumpProcessor).GotoPageForTreeSector(sector); }
        public Guid? GotoPageForTreeMeasurementInstanceId(Guid id) { return (TreeListPager as ITreeListJumpProcessor).GotoPageForTreeMeasurementInstanceId(id); }
        public Guid? GotoPageForTreeValidationId(Guid tmId) { return (TreeListPager as ITreeListJumpProcessor).GotoPageForTreeValidationId(tmId); }

        public bool TreeNumberIsLoaded(int? treeNumber) { return (TreeListPager as ITreeListJumpProcessor).TreeNumberIsLoaded(treeNumber); }

        public bool TreeSectorIsLoaded(int sector) { return (TreeListPager as ITreeListJumpProcessor).TreeSectorIsLoaded(sector); }

        public bool TreeValidationIdIsLoaded(Guid tmId) { return (TreeListPager as ITreeListJumpProcessor).TreeValidationIdIsLoaded(tmId); }

        /// <summary>
        /// Both paging properties read the pager's current state each time they are accessed.
        /// </summary>
        public int CurrentTreeListPageNumber
        {
            get
            {
                return TreeListPager.CurrentPage;
            }
        }

        public int TreeListPageCount
        {
            get
            {
                return TreeListPager.PageCount;
            }
        }

        #endregion target
    }
}
