/*
 * Reorders stump tallies to follow another collection's species order, converts small-tree tally
 * records to and from a ten-row entry grid, and reads site-visit data from the active repository.
 * It also writes each imported site into its own database file built from an empty template, and
 * builds the missed-tree prompt. Tree-list paging is handed to TreeListPager. Most lookups first
 * turn a SiteVisitSequence into a site visit id through _Global and return an empty, placeholder
 * or null result when there is none. SaveDatabases registers new files itself and announces them
 * with an Added event, which OnRepositoryChange then ignores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Transfer;
using SYDAFEN.Common.Processor.Validation.Core;
using System.Diagnostics;
using System.Text;
using System.IO;

namespace SYDAFEN.Common.Processor.Core
{

    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListPagerProcessor
    {
        /// <summary>
        /// Sorts the stump tree species.
        /// </summary>
        /// <param name="sortTo">The sort to.</param>
        /// <param name="sortFrom">The collection to sort that has a stump with the null tree species is first.</param>
        /// <returns>A sorted collection with no nulls (order will be same as sortFrom).</returns>
        private IIdSelfTrackingCollection<StumpTallyVm> SortStumpTreeSpecies(IIdSelfTrackingCollection<StumpTallyVm> sortTo, IIdSelfTrackingCollection<StumpTallyVm> sortFrom, PlotMeasurement plotMeasurement)
        {
            // With nothing to align against, sortTo is returned as the same instance, with its
            // species casing left as it was.
            if (sortFrom.Count == 0)
            {
                return sortTo;
            }

            // If a non-blank species appears twice in sortFrom (trimmed, case ignored), the
            // species lookup below would only ever find the first match, so sortTo is returned
            // unchanged.
            if ((sortFrom.Where(s => (s.TreeSpecies??string.Empty).Trim() != string.Empty).GroupBy(x => x.TreeSpecies.Trim().ToUpper()).Select(n => new { n.Key, count = n.Count() })
                    .Any(t => t.count > 1)))
            {
                return sortTo;
            }

            // The same duplicate check applies to sortTo; any repeat leaves it unsorted.
            if (
                (sortTo.Where(s => (s.TreeSpecies ?? string.Empty).Trim() != string.Empty).GroupBy(x => x.TreeSpecies.Trim().ToUpper()).Select(n => new { n.Key, count = n.Count() })
                    .Any(t => t.count > 1)))
            {
                return sortTo;
            }

            // Every slot starts as a placeholder marked with the sentinel species "XXPHXX", and
            // every slot still holding it is stripped at the end. Sizing by both counts leaves a
            // free slot for each sortTo item. For example, 2 + 3 gives 5 slots.
            var sorted = new List<StumpTallyVm>();
            var totalSpeciesNeeded = sortTo.Count + sortFrom.Count;
            for (int j = 1; j <= totalSpeciesNeeded; j++)
            {
                var nullVm = new StumpTallyVm
                    { TreeSpecies = "XXPHXX", Id = new Guid(), PlotMeasurementId = plotMeasurement.Id, IsNew = true };
                sorted.Add(nullVm);
            }
            // First pass: slot i receives the sortTo item whose species matches sortFrom item i,
            // so matched items take sortFrom's order. A blank or unmatched species in sortFrom
            // leaves its slot as a placeholder.
            int index = -1;
            foreach (var vm in sortFrom)
            {
                index++;
                string species = (vm.TreeSpecies??string.Empty).Trim().ToUpper();
                var newindex = sortTo.IndexOf(x => species != string.Empty && (x.TreeSpecies??string.Empty).Trim().ToUpper() == species);
                if (newindex >= 0)
                {
                    sorted[index] = sortTo[newindex];
                    sorted[index].TreeSpecies = sortTo[newindex].TreeSpecies.ToUpper();
                }
            }

            // Second pass: every non-blank sortTo item is trimmed and uppercased in place, and
            // items the first pass did not place take the first free placeholder. Example:
            // sortFrom [FIR, PINE] and sortTo [PINE, CEDAR] give [placeholder, PINE] after the
            // first pass and [CEDAR, PINE] after this one. sortTo items with blank species are
            // dropped.
            foreach (var vm in sortTo)
            {
                string species = (vm.TreeSpecies ?? string.Empty).Trim().ToUpper();
                if (species != string.Empty)
                {
                    vm.TreeSpecies = species;
                    var fromi = sorted.IndexOf(x => x.TreeSpecies.Trim().ToUpper() == species);
                    if (fromi < 0)
                    {
                        // The count of items before the first placeholder is that placeholder's
                        // index, or sorted.Count when none is left, in which case the item is
                        // appended.
                        var firstNull = sorted.TakeWhile(x => x.TreeSpecies != "XXPHXX").Count();
                        if (firstNull >= 0 && firstNull < sorted.Count)
                        {
                            sorted[firstNull] = vm;
                        }
                        else
                        {
                            sorted.Add(vm);
                        }
                    }
                }
            }

            // Walking backwards keeps RemoveAt from shifting entries that have not been checked
            // yet.
            for (int i = sorted.Count - 1; i >= 0; i--)
            {
                var sortedVm = sorted[i];
                if (sortedVm.TreeSpecies == "XXPHXX")
                {
                    sorted.RemoveAt(i);
                }
            }


            return sorted.ToIdSelfTrackingCollection(true);
        }

        private IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms(SiteVisitSequence siteVisitSequence)
        {
            // With no site visit for the sequence, an empty collection is returned instead of
            // querying.
            Guid? id = _Global.GetSiteVisitId(siteVisitSequence);

            IIdSelfTrackingCollection<StumpTallyVm> stump = id.HasValue ? _ActiveRepository.StumpTallyVms(id.Value) : new IdSelfTrackingCollection<StumpTallyVm>();
            
            return stump;
           
        }

        public IEnumerable<Transect> Transects(SiteVisitSequence siteVisitSequence)
        {
            Guid? id = _Global.GetSiteVisitId(siteVisitSequence);

            // With no site visit, callers get an empty collection flagged IsPlaceHolder, not null.
            IEnumerable<Transect> transect = id.HasValue ? _ActiveRepository.Transects(id.Value) : new IdSelfTrackingCollection<Transect> { IsPlaceHolder = true };        

            return transect;

        }

        private IIdSelfTrackingCollection<SmallTreeTallyVm> TransformSmallTreeTallyGridtoVms(IEnumerable<SmallTreeGridVm> smallTreeGridVms, PlotMeasurement plotMeasurement, bool isPsp)
        {
            var smallTreeTallyVms = new IdSelfTrackingCollection<SmallTreeTallyVm>();

            // Each grid row with a species becomes three tally records tied back to the row by
            // GridId: TreeCount1 becomes class "2", TreeCount2 becomes class "3", and TreeCount3
            // becomes class "1" for PSP or "4" otherwise. Example: a non-PSP row with counts 5, 3,
            // 1 yields (2,5), (3,3), (4,1). Rows without a species produce nothing.
            smallTreeGridVms.Where(gridVm => !String.IsNullOrEmpty(gridVm.TreeSpecies)).ForEach(
                gridVm =>
                    {
                        SmallTreeTallyVm smallTreeTallyVm = new SmallTreeTallyVm
                        {
                            Class = "2",
                            GridId = gridVm.Id,
                            PlotId = plotMeasurement.PlotId,
                            PlotMeasurementId = plotMeasurement.Id,
                            TreeSpecies = gridVm.TreeSpecies,
                            TreeCount = gridVm.TreeCount1,
                        };
                        smallTreeTallyVms.Add(smallTreeTallyVm);
                        smallTreeTallyVm = new SmallTreeTallyVm
                        {
                            Class = "3",
                            GridId = gridVm.Id,
                            PlotId = plotMeasurement.PlotId,
                            PlotMeasurementId = plotMeasurement.Id,
                            TreeSpecies = gridVm.TreeSpecies,
                            TreeCount = gridVm.TreeCount2,
                        };
                        smallTreeTallyVms.Add(smallTreeTallyVm);
                        smallTreeTallyVm = new SmallTreeTallyVm
                        {
                            Class = isPsp ? "1" : "4",
                            GridId = gridVm.Id,
                            PlotId = plotMeasurement.PlotId,
                            PlotMeasurementId = plotMeasurement.Id,
                            TreeSpecies = gridVm.TreeSpecies,
                            TreeCount = gridVm.TreeCount3,
                        };
                        smallTreeTallyVms.Add(smallTreeTallyVm);
                    });
            return smallTreeTallyVms;
        }

        private IIdSelfTrackingCollection<SmallTreeGridVm> TransformSmallTreeTallyVmsToGrid(
            IIdSelfTrackingCollection<SmallTreeTallyVm> smallTreeTallyVms, PlotMeasurement plotMeasurement)
        {
            IdSelfTrackingCollection<SmallTreeGridVm> smallTreeGridVms = new IdSelfTrackingCollection<SmallTreeGridVm>();

            // An empty tally collection gets one blank record, added to the caller's own
            // collection. The first grid row then still receives an Id and the plot's identifiers
            // through the loop below.
            if (smallTreeTallyVms != null && !smallTreeTallyVms.Any() && plotMeasurement != null) //there are no small trees in this plot measurement
            {
                SmallTreeTallyVm vm = new SmallTreeTallyVm { GridId = new Guid(), PlotId = plotMeasurement.PlotId, PlotMeasurementId = plotMeasurement.Id };
                smallTreeTallyVms.Add(vm);
            }

            if (smallTreeTallyVms != null)
            {
                int i = 0;
                // One row is created per distinct species, including a null species, up to ten,
                // numbered in sequence. Afterwards i holds how many rows were made.
                smallTreeTallyVms.Select(stt => stt.TreeSpecies).Distinct().Take(10).ForEach(
                    (species) => smallTreeGridVms.Add(new SmallTreeGridVm() { RowNumber = SmallTreeTallyRowNumberToDigit(i++).ToString() }));
                // Pads to 10 rows.
                if (i < 10)
                {
                    for (int row = i; row < 10; row++)
                    {
                        smallTreeGridVms.Add(new SmallTreeGridVm() { RowNumber = SmallTreeTallyRowNumberToDigit(row).ToString() });
                    }
                }
                smallTreeTallyVms.ForEach(
                    (smallTreeTallyVm) =>
                    {
                        // Matches the row already holding this species, or else a blank row.
                        var vm = smallTreeGridVms.FirstOrDefault(
                            stgvm =>
                            stgvm.TreeSpecies == smallTreeTallyVm.TreeSpecies ||
                            string.IsNullOrEmpty(stgvm.TreeSpecies));
                        // vm is null only when all ten rows already hold other species, so records
                        // of an eleventh or later species are dropped.
                        if (vm != null)
                        {
                            // Each record overwrites the row Id, so the last record for a species
                            // decides it.
                            vm.Id = smallTreeTallyVm.GridId;
                            vm.TreeSpecies = smallTreeTallyVm.TreeSpecies;
                            // This reverses the grid-to-tally mapping: "2" goes to TreeCount1, "3"
                            // to TreeCount2, and both "1" and "4" go to TreeCount3. Any other
                            // class still sets the Id and species but no count.
                            switch (smallTreeTallyVm.Class)
                            {
                                case "1":
                                    vm.TreeCount3 = smallTreeTallyVm.TreeCount;
                                    break;
                                case "2":
                                    vm.TreeCount1 = smallTreeTallyVm.TreeCount;
                                    break;
                                case "3":
                                    vm.TreeCount2 = smallTreeTallyVm.TreeCount;
                                    break;
                                case "4":
                                    vm.TreeCount3 = smallTreeTallyVm.TreeCount;
                                    break;
                            }
                        }

                    });
            }

            // Tracking is reset only after every row is filled, so the filled grid is what the
            // reset starts from.
            smallTreeGridVms.ResetTracking();
            return smallTreeGridVms;
        }

        public VriHeaderVm VriHeaderVm(SiteVisitSequence siteVisitSequence)
        {
            var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            // Returns null, not an empty header, when the sequence has no site visit.
            var vri = siteVisitId.HasValue ? _ActiveRepository.VriHeaderVm(siteVisitId.Value) : null;
            return vri;
            
        }

        public IEnumerable<WalkThruVm> WalkThruVms(SiteVisitSequence siteVisitSequence)
        {
            // Stays null when there is no site visit, so callers must handle null, unlike
            // StumpTallyVms.
            IEnumerable<WalkThruVm> walk = null;
            var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            if (siteVisitId.HasValue)
            {
                walk = _ActiveRepository.WalkThruVms(siteVisitId.Value);
            }
            return walk;
        }

        public CrewMember CrewMember(Guid crewMemberId)
        {
            return _ActiveRepository.CrewMember(crewMemberId);
        }

        public IEnumerable<string> SaveDatabases(IEnumerable<Site> sites, TransferProgress progress = null)
        {
            // The directory watcher is stopped before any file is written and started again after
            // every site is done.
            _DirectoryWatcher.Stop();
            var sitesList = sites.ToList();
            sitesList.ForEach((site) =>
            {
                var databasePath = DatabasePath(site);
                // A site with no visits has no path and is skipped. The returned list still holds
                // a null entry for it.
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
                        // A failed save is logged and raised as fatal through _TownCrier, but the
                        // loop goes on and the file is still registered and announced below.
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
                // The new file is added directly and then published as Added; OnRepositoryChange
                // ignores that event.
                AddRepository(databasePath);
                _RepositoryChangeEvent.Publish(new RepositoryChangePayload(
                    path: databasePath,
                    changeType: RepositoryChangeType.Added,
                    identifier: GetIdentifier(databasePath)));
            });
            _DirectoryWatcher.Start();
            // Paths are recomputed per input site, in input order, including sites that were
            // skipped.
            return sitesList.Select((site) => DatabasePath(site)).ToList();
        }

        public string DatabasePath(Site site)
        {
            // The name uses the last visit. Parts are joined with dots: project, site identifier,
            // site purpose, then the PSP site purpose only for PSP visits, then the visit purpose.
            // The result is formatted into the name template and placed in the watched directory.
            var sv = site.SiteVisits.LastVisit();
            string path = sv == null
                              ? null
                              : Path.Combine(_DirectoryWatcher.Directory,                                             
                                string.Format(_Settings.DomainDatabaseNameTemplate, sv.SitePurpose.IsPsp()
                                ? string.Join(".", site.ProjectName, site.SiteIdentifier.ToString(), sv.SitePurpose.ToString(), site.PspSitePurpose.ToString(), sv.Purpose.ToString())
                                : string.Join(".", site.ProjectName, site.SiteIdentifier.ToString(), sv.SitePurpose.ToString(), sv.Purpose.ToString())));
            return path;

        }

        public override void OnRepositoryChange(RepositoryChangePayload payload)
        {
            // Added events and any event for the ground call projects database bypass the base
            // handling.
            if (payload.ChangeType != RepositoryChangeType.Added && payload.Path != _Settings.GroundCallProjectsDatabase)
            {
                base.OnRepositoryChange(payload);
                // Once the Removed event for the path being removed arrives, the marker is
                // cleared.
                if (_pathBeingRemoved == payload.Path &&
                    payload.ChangeType == RepositoryChangeType.Removed)
                {
                   _pathBeingRemoved = null;
                }
            }
        }

        public bool CreateSiteVisit(SiteVisit siteVisit)
        {
           return ((IDomainRepository)_ActiveRepository).Save(siteVisit);
        }

        public bool TreePlotMeasurementExists(PlotCategory plotCategory, Guid siteVisitId, int? plotNumber)
        {
            // Gives false when there is no active repository; the other repository calls here cast
            // without checking.
            return (_ActiveRepository != null) && ((IDomainRepository) _ActiveRepository).TreePlotMeasurementExists(plotCategory, siteVisitId, plotNumber);
        }

        private IValidator Validator
        {
            get
            {
                // Resolved once on first use and cached in _validator.
                return _validator ?? (_validator = Injector.Resolve<IValidator>());
            }
        }

        public int PlotNumber(Guid plotId)
        {
            var plotNumber = ((IDomainRepository)this._ActiveRepository).PlotNumber(plotId);
            return plotNumber;
        }

        public int NextTreeNumber(Guid? plotMeasurementId, IIdSelfTrackingCollection<TreeDetailVm> treeList, int curTreeIndex)
        {
            return TreeListPager.NextTreeNumber(plotMeasurementId, treeList, curTreeIndex);
        }

        private int?[] RepositoryPlaceHolderTreeNumbers(Guid currentPlotMeasurementId)
        {
            // The self-join pairs each measurement outside the current plot measurement with every
            // measurement of the same tree. Keeping numbers with exactly one joined row selects
            // trees measured only once, and that measurement lies elsewhere.
            var results = this.SelectQueryPassThrough(String.Format(@"SELECT tp.TreeNumber
        FROM TreeMeasurement tp
        JOIN TreeMeasurement tc
        ON tc.TreeId = tp.TreeId
        WHERE tp.PlotMeasurementId != '{0}'
        GROUP BY tp.TreeNumber
        HAVING COUNT(*) = 1", currentPlotMeasurementId));
            int?[] nums = new int?[results.Count()];
            int i = 0;
            // Reads the first column of each row. Values not boxed as int become null through the
            // as cast.
            results.ForEach(t => { nums[i++] = t[0] as int?; });
            return nums;
        }

        public string MissedReMeasureTreeInfo(PlotMeasurement plot, out int? firstPlaceHolderTreeNumber)
        {
            // When the tree list is paged, not all trees are loaded, so placeholder numbers come
            // from the database. Otherwise they come from the placeholder rows in memory.
            int?[] nums = TreeListPager.NeedToPage ? 
                RepositoryPlaceHolderTreeNumbers(plot.Id) : 
                    plot.TreeDetailVms.Where(td => td.IsPlaceHolder).Select(td => td.Number).ToArray();
            if (nums.Any())
            {
                firstPlaceHolderTreeNumber = nums[0];
                int count = nums.Count();
                // Lists at most four numbers. For [7] the text is "There is 1 missed tree ( 7 )"
                // followed by "Do you want to jump to the missed tree?". For six numbers it lists
                // the first four, keeps the trailing comma and closes with "...)".
                StringBuilder sb = new StringBuilder(string.Format("There {0} {1} missed {2} (", count > 1 ? "are" : "is", count, count > 1 ? "trees" : "tree"));
                int i = 0;
                while (i < 4 && i < count)
                {
                    sb.AppendFormat(" {0},", nums[i++]);
                }
                if (count > 4)
                {
                    sb.AppendLine("...)");
                }
                else
                {
                    sb.Remove(sb.Length - 1, 1);
                    sb.AppendLine(" )");
                }
                sb.AppendLine(string.Format("Do you want to jump to the{0}missed tree?", count > 1 ? " first " : " "));
                return sb.ToString();
            }

            // With no placeholders, both the message and the first tree number are null.
            firstPlaceHolderTreeNumber = null;
            return null;
        }

        #region TreeListPagerProcessor

        /// <summary>
        /// The jump and lookup members in this region hand straight to TreeListPager through
        /// ITreeListJumpProcessor and return its result unchanged.
        /// </summary>
        public Guid? GotoPageForTreeNumber(int? treeNumber)
        {
            Guid? curTreeId = ((ITreeListJumpProcessor) this.TreeListPager).GotoPageForTreeNumber(treeNumber);
            return curTreeId;
        }

        public Guid? GotoPageForTreeSector(int sector)
        {
            Guid? curTreeId = ((ITreeListJumpProcessor)this.TreeListPager).GotoPageForTreeSector(sector);
            return curTreeId;
        }

        public Guid? GotoPageForTreeMeasurementInstanceId(Guid id)
        {
            Guid? curTreeId = ((ITreeListJumpProcessor)this.TreeListPager).GotoPageForTreeMeasurementInstanceId(id);
            return curTreeId;
        }

        public Guid? GotoPageForTreeValidationId(Guid tmId)
        {
            Guid? curTreeId = ((ITreeListJumpProcessor)this.TreeListPager).GotoPageForTreeValidationId(tmId);
            return curTreeId;
        }

        public bool TreeNumberIsLoaded(int? treeNumber)
        {
            return ((ITreeListJumpProcessor)this.TreeListPager).TreeNumberIsLoaded(treeNumber);
        }

        public bool TreeSectorIsLoaded(int sector)
        {
            return ((ITreeListJumpProcessor)this.TreeListPager).TreeSectorIsLoaded(sector);
        }

        public bool TreeValidationIdIsLoaded(Guid tmId)
        {
            return ((ITreeListJumpProcessor)this.TreeListPager).TreeValidationIdIsLoaded(tmId);
        }

        public int CurrentTreeListPageNumber
        {
            get
            {
                int pageNumber = this.TreeListPager.CurrentPage;
                return pageNumber;
            }
        }

        public int TreeListPageCount
        {
            get
            {
                int pageCount = this.TreeListPager.PageCount;
                return pageCount;
            }
        }

        public void ResetTreePaging()
        {
            this.TreeListPager.ResetPaging();
        }

        public IEnumerable<PagedTreeInfo> PagedTreeInfo
        {
            get
            {
                // The pager is read through ITreeListPagerProcessor.
                return ((ITreeListPagerProcessor) TreeListPager).PagedTreeInfo;
            }
        }

        public bool HaveNextTreePage
        {
            get
            {
                // False when paging is not needed or when the current page equals PageCount.
                bool nextPage = this.TreeListPager.NeedToPage && this.TreeListPager.CurrentPage != this.TreeListPager.PageCount;
                return nextPage;
            }
        }

        #endregion
    }
}
