/*
 * Presents every tree of the current site visit as one page behind the tree-list paging
 * interfaces, so paging members report a single page and the page-change and edit hooks only
 * return fixed values. The constructor takes the repository and resolves the domain processor and
 * global state from the injector. The global SiteVisitId then scopes the counts and lookups. Tree
 * lookups search a lazily cached list built from the plot measurement of the visit's first tree,
 * then fall back to the global tree list. Both caches are filled on first use and no member here
 * resets them, so a later change of site visit is not reflected in them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Data.TreeListPager
{
    /// <summary>
    /// Derived classes can override the virtual members; CurrentPage and NeedToPage have protected
    /// setters for them.
    /// </summary>
    public  class SinglePageTreePager : ITreeListPager
                                      , ITreeListJumpProcessor
                                      , IDisposable
                                      , ITreeListPagerProcessor
    {
        #region Member Variables.
        /// <summary>
        /// Resolved in the constructor, used only by TreeCount for its SQL count, and set to null
        /// by Dispose.
        /// </summary>
        protected  IDomainProcessor _DomainProcessor = null;
        /// <summary>
        /// Supplied by the caller; the ForPage methods check it for null and return empty lists in
        /// that case.
        /// </summary>
        protected  IDomainRepository _Repository = null;
        /// <summary>
        /// Source of the current SiteVisitId and of the in-memory tree list that lookups fall back
        /// to.
        /// </summary>
        protected  IGlobal _Global = null;
        
        /// <summary>
        /// Starts at 1 and changes only through the protected CurrentPage setter.
        /// </summary>
        private int _currentPage = 1;
        /// <summary>
        /// Cache for the PlotMeasurement property; once set it is kept for the life of the pager.
        /// </summary>
        private SYDAFEN.Common.Domain.Data.PlotMeasurement _plotMeasurement = null;
        private IIdSelfTrackingCollection<TreeDetailVm> _treeDetailVms = null;

        #endregion

        #region IPager implementation     
        public SinglePageTreePager(IDomainRepository dr)
        {
            // Both are resolved here rather than passed in, so the injector needs both
            // registrations before a pager is built.
            _DomainProcessor = Injector.Resolve<IDomainProcessor>();
            _Global = Injector.Resolve<IGlobal>();
            _Repository = dr;
        }

        /// <summary>
        /// A new empty list on each get, as one page needs no per-page info.
        /// </summary>
        public virtual IEnumerable<PagedTreeInfo> PagedTreeInfo { get { return new List<PagedTreeInfo>(1); } }

        public virtual int CurrentVisitTreeCountForPage(int page)
        {
            // The page argument is not used; the cached TreeDetails already holds only
            // current-visit trees, so 12 cached trees give 12 for any page asked.
            int treeCount = (from td in TreeDetails
                         where td.SiteVisitId == _Global.SiteVisitId
                         select td).Count();
            
            return treeCount;
        }

        public virtual IIdSelfTrackingCollection<TreeDetailVm> PersistedTreeDetailVms
        {
            // The repository is queried on every get; nothing is cached here.
            get { return _Repository.PagedTreeDetails(null, null);}
        }

        //Caller should check if there's a gap, meaning tree was inserted between non-adjacent trees.
        public virtual int PageForTreeNumber(int? treeNumber) { return 1; }

        public virtual IIdSelfTrackingCollection<TreeDetailVm> PersistedSampleTreeDetailVms(Guid siteVisitId)
        {
            return _Repository.SampleTreeDetails(siteVisitId);
        }

        public virtual int CurrentPage
        {
            get { return _currentPage; }
            protected set { _currentPage = value; }
        }

        public virtual int PageCount { get { return 1; } }

        public virtual IIdSelfTrackingCollection<TreeDetailVm> SampleTrees
        {
            // Built fresh on each get from the global list, keeping trees flagged IsSiteTree with
            // no site visit filter.
            get { return _Global.TreeDetails.Where(td => td.IsSiteTree).ToIdSelfTrackingCollection(false); }
        }

        public virtual int TreeCount
        {
            get
            {
                // Stays 0 when the query returns no rows.
                int treeCount = 0;

                //Can't use Model objects, because Trees may have been added or deleted in memory,
                //which will result in an additional count error.
                IList<object[]> results = _DomainProcessor.SelectQueryPassThrough(String.Format("SELECT COUNT(*) FROM TreeMeasurement " +
                                                                                                "WHERE SiteVisitId = '{0}'", _Global.SiteVisitId));
                if (results.Any())
                {
                    // The first column of the first row holds COUNT(*); it passes through
                    // DbNullable and is unboxed to int.
                    treeCount = (int)results.First()[0].DbNullable();
                }

                return treeCount;
            }
        }

        public virtual bool NeedToPage
        {
            get { return false; }
            // Ignores the value, so NeedToPage stays false.
            protected set { }
        }

        /// <summary>
        /// Walks back from the entry before curTreeIndex, skipping entries with the current TreeId,
        /// so several rows of one tree count as one step. For TreeIds [A, B, B] and curTreeIndex 2
        /// it checks index 1 (B, same), then index 0, and returns A. The loop stops at index 0
        /// whatever it holds, so if all earlier entries share the TreeId, index 0 is returned; with
        /// curTreeIndex 0 or less the result is null.
        /// </summary>
        protected TreeDetailVm PreviousTreeInList(IIdSelfTrackingCollection<TreeDetailVm> treeDetails, int curTreeIndex)
        {
            TreeDetailVm ret = null;
            if (curTreeIndex > 0)
            {
                int prevTreeIndex = curTreeIndex - 1;
                Guid treeId = treeDetails[curTreeIndex].TreeId;

                do
                {
                    ret = treeDetails[prevTreeIndex--];
                } while (prevTreeIndex >= 0 && ret.TreeId == treeId);
            }

            return ret;
        }

        //Caller should check if there's a gap, meaning tree was deleted between non-adjacent trees.
        public virtual int NextTreeNumber(Guid? plotMeasurementId, 
                                          IIdSelfTrackingCollection<TreeDetailVm> treeDetails, 
                                          int curTreeIndex)
        {
            // Result is one more than the highest Number among matching trees, or 1 when none is
            // numbered. With a plot measurement id only that plot's trees count: Numbers 3, 7 and
            // null give 8. Without it every numbered tree in the list counts. curTreeIndex is not
            // used.
            int ret = 0;
            if (plotMeasurementId != null)
            {
                IEnumerable<TreeDetailVm> treesForPlm =  treeDetails.Where(n => 
                                                                    n.Number != null && n.PlotMeasurementId == plotMeasurementId);
                ret = treesForPlm.Any() ? treesForPlm.Max(n => n.Number.Value) + 1
                                        : 1;
            }
            else
            {
                ret = treeDetails.Any(td => td.Number != null) ? treeDetails.Where(n => n.Number != null).Max(n => n.Number.Value) + 1
                                                               : 1;
            }

            return ret;
        }

        public virtual IEnumerable<Guid> TreeInstanceIds 
        {
            // Any get throws, so callers must not read this on this pager.
            get { throw new NotSupportedException("SinglePageTreePager does not support get.InstanceIds"); }
        }

        /// <summary>
        /// Already on the only page: going to the first page reports success, next and previous
        /// report false.
        /// </summary>
        public virtual bool GotoFirstPage() { return true; }

        public virtual bool GotoNextPage() { return false; }

        public virtual bool GotoPreviousPage() { return false; }

        public virtual void ResetPaging() { }

        public virtual String TreeSequenceText(int? treeNumber)
        {
            // The tree number is ignored; every tree gets the same text.
            return "(1/many)";
        }

        private SYDAFEN.Common.Domain.Data.PlotMeasurement PlotMeasurement
        {
            // Loaded once and then reused. It comes from the plot measurement of the first tree in
            // the current site visit. It is null while that visit has no tree in
            // _Global.TreeDetails.
            get
            {
                if (_plotMeasurement == null)
                {
                    // Searches the global list, since TreeDetails itself depends on this property.
                    var firstTree = _Global.TreeDetails.FirstOrDefault(td => td.SiteVisitId == _Global.SiteVisitId);
                    if (firstTree != null)
                    {
                        _plotMeasurement = _Global.PlotMeasurement(firstTree.PlotMeasurementId);
                    }
                }
                return _plotMeasurement;
            }
        }

        private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get
            {
                // With neither cache set, a new empty collection is returned and nothing is
                // cached, so a later call retries once the visit has a tree.
                if (_treeDetailVms == null && PlotMeasurement == null)
                {
                    return Enumerable.Empty<TreeDetailVm>().ToIdSelfTrackingCollection(false);
                }
                // The SiteVisitId filter keeps the plot measurement's trees from other visits out
                // of the cache.
                return _treeDetailVms ?? (_treeDetailVms = PlotMeasurement.TreeDetailVms.Where(td => td.SiteVisitId==_Global.SiteVisitId).ToIdSelfTrackingCollection(false));
            }
        }

        protected Guid? TargetTreeId(TreeDetailVm targetTree)
        {
            if (!(targetTree == null))
            {
                return targetTree.TreeId;
            }
            
            return null;
        }

        public virtual Nullable<Guid> GotoPageForTreeNumber(int? treeNumber)
        {
            TreeDetailVm targetTree = null;
            // Searches run only when the cached list has trees and its first tree is numbered;
            // otherwise the result is null even if the global list holds a match.
            if(TreeDetails != null && TreeDetails.Any())
            {
                if(TreeDetails.First().Number.HasValue)
                {
                  // The current visit's cached list is tried first; the global list, not filtered
                  // by visit here, is the fallback.
                  targetTree = TreeDetails.FirstOrDefault(t => Nullable.Equals(t.Number, treeNumber))
                            ?? _Global.TreeDetails.FirstOrDefault(t => Nullable.Equals(t.Number, treeNumber));
                }
            }

            return TargetTreeId(targetTree);
        }

        public virtual Nullable<Guid> GotoPageForTreeValidationId(Guid tvId)
        {
            TreeDetailVm targetTree = null;
            if (TreeDetails != null && TreeDetails.Any())
            {
                if (TreeDetails.First().Number.HasValue)
                {
                    // SingleOrDefault throws InvalidOperationException when more than one tree in
                    // a list has tvId among its InstanceIds.
                    targetTree = TreeDetails.SingleOrDefault(t => t.InstanceIds.Contains(tvId))
                              ?? _Global.TreeDetails.SingleOrDefault(t => t.InstanceIds.Contains(tvId));
                }
            }

            return TargetTreeId(targetTree);
        }

        public virtual Nullable<Guid> GotoPageForTreeMeasurementInstanceId(Guid id)
        {
            // The id is handed back unchanged; no lookup is made.
            return id;
        }

        public virtual Nullable<Guid> GotoPageForTreeSector(int sectorNumber)
        {
            TreeDetailVm targetTree = null;
            if (TreeDetails != null && TreeDetails.Any())
            {
                if (TreeDetails.First().Number.HasValue)
                {
                    // PlotMeasurement is non-null here, since a non-empty TreeDetails needs it.
                    // Its full tree list is searched without a visit filter; the global fallback
                    // is filtered to the current visit. OrderBy on the nullable Number puts
                    // unnumbered trees first, then the lowest number.
                    targetTree = PlotMeasurement.TreeDetailVms.Where(t => Nullable.Equals(t.TaggingSectorNumber, sectorNumber)).OrderBy(t => t.Number).FirstOrDefault()
                                 ?? _Global.TreeDetails.Where(t => Nullable.Equals(t.TaggingSectorNumber, sectorNumber)
                                                                   && t.SiteVisitId == _Global.SiteVisitId)
                                                                   .OrderBy(t => t.Number).FirstOrDefault();

                    if (targetTree != null)
                    {
                        // A tree from another visit is swapped for the current visit's tree with
                        // the same Number, or null if there is none: sector 4 finding tree 15 of
                        // an earlier visit yields this visit's tree 15.
                        if (targetTree.SiteVisitId != _Global.SiteVisitId)
                        {
                            targetTree = TreeDetails.Where(t => Nullable.Equals(t.Number, targetTree.Number) && t.SiteVisitId == _Global.SiteVisitId).FirstOrDefault();
                        }
                    }
                }

            }

            return TargetTreeId(targetTree);
        }

        public virtual void Initialize() { }
        #endregion

        /// <summary>
        /// Without a repository each ForPage method returns an empty list; otherwise it returns all
        /// the repository gives, which this one and DamagesForPage materialize with ToList.
        /// </summary>
        public virtual IEnumerable<LogAssessment> LogsForPage() { return _Repository == null ? new List<LogAssessment>() 
                                                                                            : _Repository.LogAssessments().ToList(); }

        public virtual IEnumerable<TreeDamage> DamagesForPage() { return _Repository == null ? new List<TreeDamage>() 
                                                                                             : _Repository.TreeDamages().ToList(); }

        public virtual IEnumerable<TreeLossIndicatorVm> LossForPage() { return _Repository == null ? new List<TreeLossIndicatorVm>() 
                                                                                                  : _Repository.TreeLossIndicatorVms(); }

        public virtual String PagedTreeInfoText(TreeDetailVm tvm) { return "Not Paged."; }

        /// <summary>
        /// Adding, removing, renumbering, re-sectoring and updating need no page bookkeeping with
        /// one page, so these do nothing.
        /// </summary>
        public virtual void AddPagedTree(TreeDetailVm insertAfterTree, TreeDetailVm tree) { }

        public virtual void RemovePagedTree(TreeDetailVm tvm) { }

        public virtual void RenumberPagedTree(TreeDetailVm tvm, int? oldTreenum, int? newTreeNum) { }

        public virtual void ReSectorPagedTree(TreeDetailVm tvm) { }

        public virtual void UpdatePagedTree(TreeDetailVm tree) { }

        /// <summary>
        /// Every tree number, sector and validation id counts as loaded, as there is only one page.
        /// </summary>
        public virtual bool TreeNumberIsLoaded(int? treeNumber) { return true; }

        public virtual bool TreeSectorIsLoaded(int sector) { return true; }

        public virtual bool TreeValidationIdIsLoaded(Guid tmId) { return true; }

        /// <summary>
        /// Both report the single page, independent of CurrentPage.
        /// </summary>
        public virtual int CurrentTreeListPageNumber { get { return 1; } }

        public virtual int TreeListPageCount { get { return 1; } }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Only the domain processor reference is released; repository, global state and caches
        /// stay. disposedValue makes repeat calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _DomainProcessor = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
