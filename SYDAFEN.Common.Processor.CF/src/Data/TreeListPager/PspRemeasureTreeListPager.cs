/*
 * Pages a remeasurement plot's trees by tagging sector, so that each page loads only the trees,
 * logs, damages and loss indicators whose sector falls in that page's range. Initialize must run
 * first. It counts the previous visit's measurements per sector to cut the sectors into pages and,
 * when more than one page results, builds an in-memory index of every tree with its ids.
 * Navigation methods find a tree in that index, set CurrentPage to the page covering its sector
 * and, if the page changed, reset the global tree details. PersistedTreeDetailVms and the ForPage
 * queries read the current page's sector range, and the Add, Remove, Update, Renumber and ReSector
 * methods keep the index in step with edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail;

namespace SYDAFEN.Common.Processor.Data.TreeListPager
{
    public class PspRemeasureTreeListPager : SinglePageTreePager
    {
        private Guid id;

        /// <summary>
        /// Sector ranges ordered by page, where page N sits at index N-1. Built by Initialize; the
        /// last entry always ends at int.MaxValue.
        /// </summary>
        private List<TreePage> _pageInfo;
        /// <summary>
        /// One entry per tree, ordered by sector then number as Initialize loads them. It stays
        /// empty when everything fits on one page. List order matters, because TreeSequenceText
        /// counts positions in it.
        /// </summary>
        private List<PagedTreeInfo> _trees;

        private bool _needToPage;

        /// <summary>
        /// Row budget per page, counted as two rows per tree (prior and current). The constructor
        /// replaces the default with the configured page size.
        /// </summary>
        private int _MaxRows = 10;

        public PspRemeasureTreeListPager(IDomainRepository rp)
            : base(rp)
        {
            ISettings settings = Injector.Resolve<ISettings>();
            _MaxRows = settings.TreeListPageSize;
        }

        /// <summary>
        /// Returns a new list, so callers cannot add or remove index entries, but the entries
        /// themselves are shared.
        /// </summary>
        public override IEnumerable<PagedTreeInfo> PagedTreeInfo
        {
            get { return new List<PagedTreeInfo>(_trees); }
        }
        public override void ResetPaging()
        {
            // Page 0 is not a valid page; the next read of PersistedTreeDetailVms moves it to 1.
            CurrentPage = 0;
            if (_trees != null)
            {
                _trees.ForEach(ti => ti.IsLoaded = false);
            }
        }

        /// <summary>
        /// Returns the 1-based page whose sector range holds the tree's sector. Returns 1 for a
        /// null number, an unknown tree, or when no index was built.
        /// </summary>
        public override int PageForTreeNumber(int? treeNumber)
        {
            if (!treeNumber.HasValue)
                return 1;

            var tree = _trees.FirstOrDefault(ti => ti.TreeNumber == treeNumber && ti.TreeNumber.HasValue);
            if (tree == null)
                return 1;

            // The first matching page wins; ranges do not overlap except where a null sector also
            // matches a page with no start.
            var page = _pageInfo.FirstOrDefault(pi => IsSectorInPage(pi, tree.Sector));

            if (page != null)
            {
                return page.PageNumber;
            }
            return 1;
        }

        #region Paging Info

        /// <summary>
        /// Indexes with CurrentPage - 1, so CurrentPage must be between 1 and PageCount or the list
        /// indexer throws.
        /// </summary>
        private TreePage CurrentPageInfo
        {
            get { return _pageInfo[(CurrentPage) - 1]; }
        }

        private int? CurrentPageStartSector
        {
            get { return CurrentPageInfo.StartSector; }
        }

        private int? CurrentPageEndSector
        {
            get { return CurrentPageInfo.EndSector; }
        }

        #endregion

        #region Child Data
        /// <summary>
        /// Builds a child-table query joined to TreeMeasurement and restricted to the current
        /// page's sector range. When order is null, the ORDER BY clause is left out.
        /// </summary>
        private string TreeChildQuery(string tableName, string columns, string order)
        {
            return string.Format(
            @"SELECT {0} FROM {1} child
            JOIN TreeMeasurement TM on child.TreeMeasurementId = TM.Id
            WHERE {2} {3}"
        , columns
        , tableName
        , QuerySectorWhereClause.ClauseText(this.CurrentPageStartSector, this.CurrentPageEndSector)
        ,(order != null) ? "ORDER BY " + order : string.Empty);
        }
        /// <summary>
        /// When only one page exists, the base class supplies the logs. Otherwise only logs of
        /// measurements in the current page's sectors are read.
        /// </summary>
        public override IEnumerable<LogAssessment> LogsForPage()
        {
            if (!this.NeedToPage)
                return base.LogsForPage();

            string sql = TreeChildQuery(typeof(LogAssessment).Name
                                        , "child.Id,child.TreeMeasurementId,LogNumber,IsLastLog,Grade,PercentSound,Length"
                                        , null
                                        );
            // With no repository, an empty list is returned instead of querying.
            if (_Repository == null)
                return new List<LogAssessment>();
            else
                return _Repository.LogAssessments(sql).ToList();

        }
        /// <summary>
        /// Damages are ordered by measurement and then by sequence number, so each tree's damages
        /// come back in sequence.
        /// </summary>
        public override IEnumerable<TreeDamage> DamagesForPage()
        {
            if (!this.NeedToPage)
                return base.DamagesForPage();


            string sql = TreeChildQuery(typeof(TreeDamage).Name
                                        , "child.Id,child.TreeMeasurementId ,DamageAgentSeverityRatingId ,SeverityRatingValue,DamageAgent,SequenceNumber"
                                        , @"TreeMeasurementId, SequenceNumber")
                                        ;

            if (_Repository == null)
                return new List<TreeDamage>();
            else
                return _Repository.TreeDamages(sql).ToList();

        }
        /// <summary>
        /// Same pattern as the log and damage queries, but read into view models with no ORDER BY.
        /// </summary>
        public override IEnumerable<TreeLossIndicatorVm> LossForPage()
        {
            if (!this.NeedToPage)
                return base.LossForPage();


            string sql = TreeChildQuery(typeof(TreeLossIndicator).Name
                                        , "child.Id,child.TreeMeasurementId,LocationFrom,LocationTo,Code,Frequency,TreeLossIndicatorLocation", null);

            if (_Repository == null)
                return new List<TreeLossIndicatorVm>();
            else
                return _Repository.TreeLossIndicatorVms(sql);
        }        

        #endregion

        #region TreePages
        /// <summary>
        /// Gets the persisted tree details for the required tree page
        /// </summary>
        /// <value>The persisted tree details.</value>
        public override IIdSelfTrackingCollection<TreeDetailVm> PersistedTreeDetailVms
        {
            get
            {
                // Reading the property after ResetPaging, or before any navigation, selects page 1
                // so that CurrentPageInfo can be indexed.
                if (CurrentPage < 1)
                    CurrentPage = 1;

                // Query the database
                var page = _Repository.PagedTreeDetails(CurrentPageStartSector, CurrentPageEndSector);

                // no need to page? just return the trees
                if (!this.NeedToPage)
                    return page;

                // set tracking to untracked
                _trees.ForEach(ti => ti.IsLoaded = false);
                // Only trees that this page returned are flagged as loaded. A tree without a
                // number is never matched by PageInfoForTree, so it stays unflagged.
                page.ForEach(tr =>
                {
                    PagedTreeInfo currentPageInfo = PageInfoForTree(tr);
                    if (currentPageInfo != null)
                        currentPageInfo.IsLoaded = true;
                });
                return page;

            }
        }

        #endregion        
        #region Totals

        /// <summary>
        /// Always at least 1 after Initialize, because an empty sector count still yields one page.
        /// </summary>
        public override int PageCount
        {
            get { return _pageInfo.Count; }
        }

        public override int TreeCount
        {
            get { return _trees.Count(); }
        }

        /// <summary>
        /// <para>False if we should load all the trees right at the start</para>
        /// </summary>
        public override bool NeedToPage
        {
            get { return _needToPage; }
            protected set { _needToPage = value; }
        }


        /// <summary>
        /// Ignores its arguments and returns one more than the highest known tree number; for
        /// numbers 3, 7 and null it returns 8. With no numbered trees, or no index, it returns 1.
        /// </summary>
        public override int NextTreeNumber(Guid? plotMeasurementId,
                                            IIdSelfTrackingCollection<TreeDetailVm> treeDetails,
                                            int curTreeIndex)
        {
            var ret = _trees.Any(t => t.TreeNumber.HasValue)
                ? (_trees.Where(n => n.TreeNumber.HasValue).Max(n => n.TreeNumber.Value) + 1) : 1;
            return ret;
        }

        /// <summary>
        /// Formats the tree's position as "position/total". Position is the count of distinct
        /// numbers before the first entry with this number, plus one; for numbers 1, 2, 2, 5 and
        /// tree 5 this gives "3/4". An unknown number counts every distinct number.
        /// </summary>
        public override string TreeSequenceText(int? treeNumber)
        {
            return string.Format("{0}/{1}",
                                _trees.TakeWhile(tree => tree.TreeNumber != treeNumber)
                                    .Select(tree => tree.TreeNumber).Distinct().Count() + 1,
                                _trees.Count);
        }

        /// <summary>
        /// Flattens every tree's measurement and child ids into one sequence.
        /// </summary>
        public override IEnumerable<Guid> TreeInstanceIds
        {
            get { return _trees.SelectMany(td => td.InstanceIds); }
        }

        #endregion

        /// <summary>
        /// Builds the page ranges first and then, only if paging is needed, the tree index and its
        /// child ids. Every other member reads these lists, so this must be called before them.
        /// </summary>
        public override void Initialize()
        {
            // Pages are sized from the previous visit's per-sector counts, so sectors only tagged
            // in the current visit fall on the last page.
            Guid? siteVisitId = _Global.GetSiteVisitId(SiteVisitSequence.Previous);
            IList<object[]> recs = _DomainProcessor.SelectQueryPassThrough(
                string.Format(
                @"SELECT COUNT(*) as TreeCount ,TaggingSectorNumber
                FROM TreeMeasurement 
                WHERE SiteVisitId = '{0}'
                GROUP BY taggingsectornumber
                ORDER BY TaggingSectorNumber"
                , siteVisitId));

            _pageInfo = new List<TreePage>();
            {
                #region Page Info

                int pageNumber = 0;
                int treeCount = 0;
                int? startSector = null;
                TreePage pageInfo = new TreePage(){ StartSector = null };
                int numTrees = 0;
                Guid sectorStart = Guid.Empty;
                int? sector = null;

                // Walks sectors in ascending order and closes a page once the running count passes
                // _MaxRows. The sector that crosses the limit stays on that page. With a limit of
                // 10 and sectors 1, 2 and 3 holding 3, 3 and 1 trees, the counts are 6, then 12,
                // which closes page 1 for sectors up to 2, and then 2, which becomes page 2
                // starting at sector 3.
                recs.ForEach(pd =>
                {
                    numTrees = (int)pd[0];
                    sector = (int?)pd[1].DbNullable();

                    treeCount += (numTrees * 2); // 1 prior 1 current trees

                    if (treeCount > _MaxRows)
                    {
                        _pageInfo.Add(new TreePage() { StartSector = startSector, EndSector = sector, TreeCount = treeCount, PageNumber = (pageNumber + 1) });
                        ++pageNumber;
                        treeCount = 0;
                        // The next page starts just after the sector that closed this one. A null
                        // sector leaves the next page open at the bottom.
                        startSector = (sector == null) ? null : (int?)(sector + 1);
                    }
                });
                // Any remainder below the limit becomes the final page. If the query returns no
                // rows, a single page is added so PageCount is at least 1.
                if (treeCount > 0)
                {
                    ++pageNumber;
                    _pageInfo.Add(new TreePage() { StartSector = startSector, EndSector = sector, TreeCount = treeCount, PageNumber = (pageNumber) });
                }
                if (_pageInfo.Count == 0)
                {
                    ++pageNumber;
                    _pageInfo.Add(new TreePage() { StartSector = null, EndSector = null, TreeCount = 0, PageNumber = (pageNumber) });
                }
                // The final page is open at the top so sectors first tagged in this visit are covered.
                _pageInfo[_pageInfo.Count - 1].EndSector = int.MaxValue;

                // pageNumber counts the pages added, so a single page turns paging off and the
                // tree index is not built.
                this.NeedToPage = (pageNumber > 1);
                #endregion
            }

            // combine the two treemeasurement lists
            _trees = new List<PagedTreeInfo>();

            {
                #region trees
                // Loads each tree with its current and previous visit measurement ids. Sector is
                // taken from the current visit when present, else from the previous one.
                if (this.NeedToPage)
                {

                    IList<Object[]> treeMeasurementRecs = _DomainProcessor.SelectQueryPassThrough(string.Format(
                        @"SELECT tm.Id as InstanceId
            ,tmPrev.Id as PrevInstanceId
            ,t.Number
            , t.Id as TreeId
            ,tm.TreeMeasurementId
            , COALESCE(tm.TaggingSectorNumber, tmPrev.TaggingSectorNumber) Sector
            ,tm.Azimuth
            ,tm.Diameter
            ,tm.Species
            FROM Tree t
            LEFT JOIN TreeMeasurement tm -- current visit
	            ON tm.SiteVisitId = '{0}' AND t.Id = tm.TreeId
            LEFT JOIN TreeMeasurement tmPrev -- previous visit
	             ON tmPrev.SiteVisitId = '{1}' AND t.Id = tmPrev.TreeId
            ORDER BY Sector, Number"
                , _Global.SiteVisitId, siteVisitId));

                    _trees.Capacity = treeMeasurementRecs.Count + 10;
                    treeMeasurementRecs.ForEach(td =>
                    {
                        int n = 0;
                        // Columns are read in select order through the running index n, so
                        // changing the SELECT list means changing these reads in the same order.
                        var instanceId = (Guid?)td[n++].DbNullable();
                        var prevInstanceId = (Guid?)td[n++].DbNullable();
                        PagedTreeInfo treeInfo = new PagedTreeInfo()
                        {
                            PreviousInstanceId = prevInstanceId,
                            TreeNumber = ((int?)td[n++].DbNullable()),
                            TreeId = (Guid)td[n++],
                            CurrentVisitTreeMeasurementId = (Guid?)td[n++].DbNullable(),
                            Sector = (int?)td[n++].DbNullable(),
                            Quadrant = Calculations.QuadrantLabelFromAzimuth((int?)td[n++].DbNullable()),
                            Diameter = (float?)(td[n++].DbNullable()),
                            IsLoaded = false
                        };

                        //first tree measurement data pass will report the current tree's measurementId
                        //first tree remeasurement data pass will report the previous tree's measurementId
                        //second tree measurement data pass will report the current tree's remeasure tree Id (mentioned above as previous tree id)
                        //etc. These two values are needed to perform the proper lookups for a tree's collection of child records
                        if (instanceId.HasValue) { treeInfo.InstanceIds.Add(instanceId.Value); }
                        _trees.Add(treeInfo);
                    });

                    #endregion

                    // Collects the ids of every log, damage and loss indicator belonging to
                    // current-visit measurements. The ORDER BY keeps rows for one measurement
                    // together, so each measurement's tree is looked up only once.
                    IList<Object[]> treeChildRecs = _DomainProcessor.SelectQueryPassThrough(string.Format(@"SELECT tm.Id as InstanceId
	            ,l.Id as ChildId
	            ,'log'
	            FROM TreeMeasurement tm JOIN LogAssessment l ON l.TreeMeasurementId = tm.id 
	            WHERE tm.SiteVisitId = '{0}'
            UNION SELECT tm.Id as InstanceId
	            ,d.Id as ChildId
	            ,'dmg'
	            FROM TreeMeasurement tm JOIN TreeDamage d ON d.TreeMeasurementId = tm.id 
	            WHERE tm.SiteVisitId = '{0}'
            UNION SELECT tm.Id as InstanceId
	            ,l.Id as ChildId
	            ,'loss'
	            FROM TreeMeasurement tm JOIN TreeLossIndicator l ON l.TreeMeasurementId = tm.id 
	            WHERE tm.SiteVisitId = '{0}'
            ORDER BY InstanceId", _Global.SiteVisitId));

                    Guid curId = Guid.Empty;
                    PagedTreeInfo curInfo = null;
                    treeChildRecs.ForEach(td =>
                    {
                        var instanceId = (Guid)td[0];
                        if (instanceId != curId)
                        {
                            // Single throws if no tree, or more than one tree, reports this
                            // measurement id, so every child row must belong to exactly one
                            // indexed tree.
                            curInfo = _trees.Single(t => t.InstanceId == instanceId);
                            curId = instanceId;
                        }
                        curInfo.InstanceIds.Add((Guid)td[1]);
                    });
                }
            }
        }

        /// <summary>
        /// Returns a tab-separated header and one row for diagnostics. P.Hold is true when the tree
        /// has no current-visit measurement id.
        /// </summary>
        public override string PagedTreeInfoText(TreeDetailVm tvm)
        {
            if (tvm == null)
                return "null parameter";

            PagedTreeInfo ti = GetTreeInfo(tvm.Number);

            if (ti == null)
            {
                return string.Format("Cannot find page info for tree# {0}", tvm.Number);
            }
            return string.Format(
                        @"Tree#	Sector	SPP	DBH	Loaded	P.Hold	ID	TreeId
{0}	{1}	{2}	{3}	{4}	{5}	{6}	{7}"
                        , ti.TreeNumber
                        , ti.Sector
                        , ti.Species
                        , ti.Diameter
                        , ti.IsLoaded
                        , ti.CurrentVisitTreeMeasurementId == null
                        , ti.TreeId
                        , (ti.CurrentVisitTreeMeasurementId == null) ? "null" : ti.CurrentVisitTreeMeasurementId.ToString()
                        );
        }


        /// <summary>
        /// Page is 1-based and must exist in _pageInfo. Counts current-visit measurements in that
        /// page's sectors whose Species is set, and returns 0 if the query yields no rows.
        /// </summary>
        public override int CurrentVisitTreeCountForPage(int page)
        {
            #region count the number of tagged trees in the start sector to end sector
            string whereStartToEnd = QuerySectorWhereClause.ClauseText(
                        _pageInfo[page - 1].StartSector,
                        _pageInfo[page - 1].EndSector);

            string qTreesOnPage = string.Format(
                           @"SELECT COUNT(*) FROM TreeMeasurement TM
            WHERE SiteVisitId = '{0}' AND {1} AND Species is not null"
                        , _Global.SiteVisitId, whereStartToEnd);

            IList<Object[]> recs = _DomainProcessor.SelectQueryPassThrough(qTreesOnPage);
            if (!recs.Any())
            {
                return 0;
            }
            else
            {
                return (int)(recs.First())[0];
            }

            #endregion

        }

        private PagedTreeInfo GetTreeInfo(int? treeNumber)
        {
            // A null number matches the first tree whose number is null.
            return _trees.FirstOrDefault(ti => ti.TreeNumber == treeNumber);
        }

        #region Paging Info
        public override bool TreeNumberIsLoaded(int? treeNumber)
        {
            bool ret = _trees.Any(ti => ti.TreeNumber == treeNumber && ti.IsLoaded);
            return ret;
        }

        /// <summary>
        /// For a known sector, the page must have no start or start at or below it, and must end at
        /// or above it. Sector 5 falls in a page running from 3 to int.MaxValue. A null sector
        /// matches only pages with no start sector.
        /// </summary>
        private static bool IsSectorInPage(TreePage pi, int? sector)
        {
            if (!sector.IsNull())
            {
                return (pi.StartSector.IsNull() || pi.StartSector <= sector)
                        && (pi.EndSector >= sector);
            }
            return (pi.StartSector.IsNull());
        }

        /// <summary>
        /// Only checks whether the sector lies in the current page's range; it does not consult the
        /// index.
        /// </summary>
        public override bool TreeSectorIsLoaded(int sector)
        {
            bool ret = IsSectorInPage(CurrentPageInfo, sector);
            return ret;
        }

        public override bool TreeValidationIdIsLoaded(Guid tmId)
        {
            bool ret = _trees.Any(ti => ti.CurrentVisitTreeMeasurementId == tmId && ti.IsLoaded);
            return ret;
        }

        /// <summary>
        /// Returns the tree's id and switches page only when the tree is not already loaded.
        /// Returns null for an unknown number.
        /// </summary>
        public override Guid? GotoPageForTreeNumber(int? treeNumber)
        {
            var ret = GetTreeInfo(treeNumber);

            if (ret == null)
                return null;

            Guid tid = ret.TreeId;
            if (!ret.IsLoaded)
            {
                GotoSector(ret.Sector);
            }
            return tid;
        }

        /// <summary>
        /// Clears the global tree details and reloads untracked details for the plot of the first
        /// current-visit TM plot measurement. PlotId must have a value.
        /// </summary>
        private void InitNewPage()
        {
            _Global.TreeDetails = null;
            var tree = _Global.PlotMeasurements[PlotMeasurementType.TM][SiteVisitSequence.Current][0];
            tree.SetUntrackedTreeDetailVms(_Global.PlotTreeDetails(tree.PlotId.Value));
        }

        /// <summary>
        /// Returns true only when the page actually changed. The reload runs only then, and false
        /// covers both an unknown sector and the same page.
        /// </summary>
        private bool GotoSector(int? sector)
        {
            var pg = _pageInfo.FirstOrDefault(pgX => IsSectorInPage(pgX, sector));

            if (pg == null)
                return false;

            bool ret = (pg.PageNumber != CurrentPage);
            if (ret)
            {
                CurrentPage = pg.PageNumber;
                InitNewPage();
            }
            return ret;
        }

        /// <summary>
        /// Always navigates to the sector's page, then returns the id of the first indexed tree in
        /// that sector, or null if there is none.
        /// </summary>
        public override Guid? GotoPageForTreeSector(int sector)
        {
            GotoSector(sector);
            var treeVm = _trees.FirstOrDefault(t => t.Sector == sector);
            if (treeVm != null)
                return treeVm.TreeId;
            return null;
        }

        /// <summary>
        /// Matches either the current or the previous visit measurement id. An unknown id returns
        /// Guid.Empty rather than null, and SingleOrDefault throws if two trees match.
        /// </summary>
        public override Guid? GotoPageForTreeMeasurementInstanceId(Guid id)
        {
            var tree = _trees.SingleOrDefault(t => ((t.InstanceId == id) || (t.PreviousInstanceId == id)));
            if (tree == null)
                return Guid.Empty;

            GotoSector(tree.Sector);

            if (tree != null)
                return tree.TreeId;
            return null;
        }

        public override Guid? GotoPageForTreeValidationId(Guid tvId)
        {
            // InstanceIds also holds child record ids, so a log, damage or loss indicator id leads
            // to its tree.
            var treeVm = _trees.FirstOrDefault(t => t.InstanceIds.Contains(tvId));

            if (treeVm == null)
                return null;

            if (!treeVm.IsLoaded)
            {
                GotoSector(treeVm.Sector);
            }

            return treeVm.TreeId;
        }

        /// <summary>
        /// Each Goto*Page method returns whether CurrentPage changed and reloads only in that case.
        /// </summary>
        public override bool GotoFirstPage()
        {
            var page = CurrentPage;
            if (CurrentPage != 1)
            {
                CurrentPage = 1;
                InitNewPage();
            }
            return (page != CurrentPage);
        }

        /// <summary>
        /// Stops at PageCount; on the last page it returns false and does not reload.
        /// </summary>
        public override bool GotoNextPage()
        {
            var page = CurrentPage;
            if (CurrentPage < PageCount)
            {
                CurrentPage++;
                InitNewPage();
            }
            return (page != CurrentPage);
        }

        public override bool GotoPreviousPage()
        {
            var page = CurrentPage;
            if (CurrentPage > 1)
            {
                CurrentPage--;
                InitNewPage();
            }
            return (page != CurrentPage);
        }

        #endregion
        #region Update Tree

        /// <summary>
        /// Inserts the new entry just after the first tree numbered like insertAfterTree, keeping
        /// the index ordered for TreeSequenceText. That tree must have a number. Without an anchor,
        /// the entry is appended.
        /// </summary>
        public override void AddPagedTree(TreeDetailVm insertAfterTree, TreeDetailVm treeVm)
        {
            if (insertAfterTree != null)
            {
                var x = _trees.FirstOrDefault(t => t.TreeId == insertAfterTree.TreeId);
                // loaded trees only tag +1 trees explicitly. Trees are tagged when we move between sectors. 
                var index = _trees.IndexOf(t => t.TreeNumber == insertAfterTree.Number.Value) + 1;
                _trees.Insert(index, new PagedTreeInfo(treeVm, true));
            }
            else
            {
                _trees.Add(new PagedTreeInfo(treeVm, true));
            }
        }

        /// <summary>
        /// Looks a tree up by number, then by TreeId, but only when the view model has a number;
        /// unnumbered trees always yield null.
        /// </summary>
        private PagedTreeInfo PageInfoForTree(TreeDetailVm tvm)
        {
            PagedTreeInfo ret = null;
            if (tvm.Number.HasValue)
            {
                ret = _trees.FirstOrDefault(t => t.TreeNumber == tvm.Number);
                if (ret == null)
                {
                    ret = _trees.FirstOrDefault(t => t.TreeId == tvm.TreeId);
                }
            }
            // can't find it by number, so try to find it by id
            return ret;
        }

        /// <summary>
        /// Unindexed trees are ignored.
        /// </summary>
        public override void RemovePagedTree(TreeDetailVm tvm)
        {
            var treeInfo = PageInfoForTree(tvm);
            if (treeInfo != null)
            {
                _trees.Remove(treeInfo);
            }
        }

        /// <summary>
        /// Copies the view model's fields onto its index entry. InstanceIds is copied into a new
        /// list, so later changes to the view model's list do not reach the index.
        /// </summary>
        public override void UpdatePagedTree(TreeDetailVm tree)
        {
            var pti = PageInfoForTree(tree);
            if (pti != null)
            {
                pti.TreeNumber = tree.Number;
                pti.Sector = tree.TaggingSectorNumber;
                pti.InstanceIds = new List<Guid>(tree.InstanceIds);
                pti.Quadrant = tree.Quadrant;
                pti.Diameter = tree.Diameter;
                pti.Species = tree.Species;
                pti.CurrentVisitTreeMeasurementId = tree.Id;
            }
        }

        /// <summary>
        /// Has no effect when paging is off. Finds the entry by the view model's current number or
        /// TreeId and stores the new number.
        /// </summary>
        public override void RenumberPagedTree(TreeDetailVm tvm, int? oldTreenum, int? newTreeNum)
        {
            if (this.NeedToPage)
            {
                var tree = PageInfoForTree(tvm);
                // update this tree
                tree.TreeNumber = newTreeNum;
            }
        }

        /// <summary>
        /// Has no effect when paging is off. An unindexed tree is appended; otherwise its sector
        /// and number are refreshed from the view model.
        /// </summary>
        public override void ReSectorPagedTree(TreeDetailVm tvm)
        {
            if (this.NeedToPage)
            {
                var tree = PageInfoForTree(tvm);
                // update this tree
                if (tree == null)
                {
                    // new tree?
                    AddPagedTree(null, tvm);
                }
                else
                {
                    tree.Sector = tvm.TaggingSectorNumber;
                    tree.TreeNumber = tvm.Number;
                }
            }
        }
        #endregion

    }
}
