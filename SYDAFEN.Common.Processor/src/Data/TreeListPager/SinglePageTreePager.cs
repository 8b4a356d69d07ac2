/*
 * Serves the tree list as a single page that holds every tree. Page counts, page numbers and load
 * checks return fixed values, and the add, remove, renumber and update hooks do nothing. The
 * repository passed to the constructor supplies the persisted trees, logs, damages and loss
 * indicators. The injected global context supplies the current site visit, its trees and plot
 * measurements, and the injected domain processor runs the tree count query. The jump methods turn
 * a tree number, validation id or sector into a tree id, looking first in a cached list of the
 * current visit's trees and then in the global tree list.
 */
using SYDAFEN.Common.Processor.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Processor.Data.TreeListPager
{
    // This implementation of the ITreeListPager interface provides
    // simple, null behavior. It assumes that all the tree_measurements
    // and all test_trees can be loaded on the local stack at once.
    // It ignores all the ITreeListPager supporting methods that deal
    // with paging.
    public class SinglePageTreePager : ITreeListPager, ITreeListJumpProcessor, IDisposable
    {
        #region Fields

        /// <summary>
        /// Resolved from the injector at construction and released on dispose; here only TreeCount
        /// uses it.
        /// </summary>
        protected IDomainProcessor _DomainProcessor;
        protected IDomainRepository _Repository;
        /// <summary>
        /// Read on every call for the current site visit id and tree list, so results follow
        /// whatever visit is current at that moment.
        /// </summary>
        protected IGlobal _Global;
        /// <summary>
        /// Starts at 1 and changes only through the protected CurrentPage setter.
        /// </summary>
        int _currentPage = 1;

        #endregion
        #region Construction
        /// <summary>
        /// The processor and global context come from the injector, so the injector must be set up
        /// before construction; dr may be null, and the ForPage methods then return empty lists.
        /// </summary>
        public SinglePageTreePager(IDomainRepository dr)
        {
            _DomainProcessor = Injector.Resolve<IDomainProcessor>();
            _Global = Injector.Resolve<IGlobal>();
            _Repository = dr;
        }

        #endregion
        public virtual IIdSelfTrackingCollection<TreeDetailVm> PersistedTreeDetailVms
        {
            get
            {
                // Asks the repository on every read; nothing is cached here.
                return _Repository.PagedTreeDetails();
            }
        }

        public virtual int PageForTreeNumber(int? treeNumber)
        {
            // Any tree number, null included, maps to page 1 because every tree is on that one
            // page.
            return 1;
        }
        public virtual int CurrentPage
        {
            get
            {
                return _currentPage;
            }
            protected set
            {
                _currentPage = value;
            }
        }

        public virtual int PageCount
        {
            get
            {
                return 1;
            }
        }

        public virtual IIdSelfTrackingCollection<TreeDetailVm> SampleTrees
        {
            get
            {
                // Builds a new collection on every read from the global trees flagged as site
                // trees.
                return _Global.TreeDetails.Where(td => td.IsSiteTree).ToIdSelfTrackingCollection();
            }
        }

        public virtual int TreeCount
        {
            get
            {
                int treeCount = 0;
                // Counts rows in the database for the current site visit, so trees held only in
                // memory are not included.
                var results = _DomainProcessor.SelectQueryPassThrough($"SELECT COUNT(*) FROM TreeMeasurement WHERE SiteVisitId = '{_Global.SiteVisitId}'");
                // With no result rows the count stays 0; otherwise the first column of the first
                // row is cast to int.
                if (results.Any())
                {
                    treeCount = (int)results.First()[0].DbNullable();
                }
                return treeCount;
            }
        }
        
        public virtual bool NeedToPage
        {
            get
            {
                return false;
            }

            // Writes are dropped so that NeedToPage stays false.
            protected set
            {
                // Ignore Set attempts
            }
        }

        // This utility method is used to find the tree in a list (sorted as designed here)
        // that immediately precedes the given tree.
        protected TreeDetailVm PreviousTreeInList(IIdSelfTrackingCollection<TreeDetailVm> treeDetails, int curTreeIndex)
        {
            TreeDetailVm prevTree = null;
            // An index of 0 or less has no predecessor and yields null.
            if (curTreeIndex > 0)
            {
                int prevTreeIndex = curTreeIndex - 1;
                Guid curTreeID = treeDetails[curTreeIndex].TreeId;
                // Steps back past entries that share the current TreeId. For ids A, B, B at index
                // 2 it reads index 1 (B), then index 0 (A), and returns A. If every earlier entry
                // shares the id, it stops at index 0 and returns that entry.
                do
                {
                    prevTree = treeDetails[prevTreeIndex--];
                } while (prevTreeIndex >= 0 && prevTree.TreeId == curTreeID);
            }
            return prevTree;
        }

        /// <summary>
        /// curTreeIndex is not read. The result is one more than the highest assigned number, or 1
        /// when no tree has a number.
        /// </summary>
        public virtual int NextTreeNumber(Guid? plotMeasurementId, IIdSelfTrackingCollection<TreeDetailVm> treeDetails, int curTreeIndex)
        {
            int newTreeNumber = 0;
            if (plotMeasurementId.HasValue)
            {
                // Only numbered trees of the given plot count. For numbers 3 and 7 plus an
                // unnumbered tree, the result is 8.
                var eligibleTrees = treeDetails.Where(n => n.Number.HasValue && n.PlotMeasurementId == plotMeasurementId);
                newTreeNumber = eligibleTrees.Any() ?
                    eligibleTrees.Max(n => n.Number.Value) + 1 :
                    1;
            }
            else
            {
                // Without a plot id, numbered trees from every plot in the list count.
                newTreeNumber = treeDetails.Any(td => td.Number.HasValue) ?
                    treeDetails.Where(n => n.Number.HasValue).Max(n => n.Number.Value) + 1 :
                    1;
            }
            return newTreeNumber;
        }

        public virtual IEnumerable<Guid> TreeInstanceIds
        {
            get
            {
                throw new NotSupportedException("SinglePageTreePager does not support get.InstanceIds");
            }
        }

        public virtual bool GotoFirstPage()
        {
            // Already on the only page, so this reports success; next and previous report false
            // because no other page exists.
            return true;
        }

        public virtual bool GotoNextPage()
        {
            return false;
        }

        public virtual bool GotoPreviousPage()
        {
            return false;
        }

        public virtual void ResetPaging()
        {
        }

        public virtual string TreeSequenceText(int? treeNumber)
        {
            // The same text is returned for every tree number.
            return "(1/many)";
        }
        private PlotMeasurement _plotMeasurement = null;
        private PlotMeasurement PlotMeasurement
        {
            get
            {
                // Cached after the first read. It is null while no tree in the global list
                // belongs to the current site visit, and a later change of site visit keeps the
                // cached plot.
                if (_plotMeasurement == null)
                {
                    var firstTree = _Global.TreeDetails.FirstOrDefault(td => td.SiteVisitId == _Global.SiteVisitId);
                    if (firstTree != null)
                        _plotMeasurement = _Global.PlotMeasurement(firstTree.PlotMeasurementId);
                }
                return _plotMeasurement;
            }
        }
        private IIdSelfTrackingCollection<TreeDetailVm> _treeDetailVms = null;
        private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get
            {
                // Cached like the plot measurement, so the list keeps the trees of the site visit
                // that was current on first use. Empty, and not cached, while there is no plot.
                if (_treeDetailVms == null && PlotMeasurement == null)
                    return new IdSelfTrackingCollection<TreeDetailVm>();
                return _treeDetailVms ?? (_treeDetailVms = PlotMeasurement.TreeDetailVms.Where(td => td.SiteVisitId == _Global.SiteVisitId).ToIdSelfTrackingCollection());
            }
        }
        protected Guid? TargetTreeId(TreeDetailVm targetTree)
        {
            // A missing tree gives a null id rather than an exception.
            return (targetTree == null) ? default(Guid?) : targetTree.TreeId;
        }
        public virtual Guid? GotoPageForTreeNumber(int? treeNumber)
        {
            TreeDetailVm targetTree = null;
            // The search runs only when the cached list is non-empty and its first tree has a
            // number; otherwise the result is null.
            if ((TreeDetails != null) && TreeDetails.Any() && TreeDetails.First().Number.HasValue)
            {
                // The fallback searches the whole global list without filtering by site visit, so
                // the id can belong to a tree of another visit. A null treeNumber matches a tree
                // whose number is null.
                targetTree = TreeDetails.FirstOrDefault(t => t.Number == treeNumber) ?? _Global.TreeDetails.FirstOrDefault(t => t.Number == treeNumber);
            }
            return TargetTreeId(targetTree);
        }
        public virtual Guid? GotoPageForTreeValidationId(Guid tvId)
        {
            TreeDetailVm targetTree = null;
            if ((TreeDetails != null) && TreeDetails.Any() && TreeDetails.First().Number.HasValue)
            {
                // SingleOrDefault throws if more than one tree in a list holds the validation id.
                targetTree = TreeDetails.SingleOrDefault(t => t.InstanceIds.Contains(tvId)) ?? _Global.TreeDetails.SingleOrDefault(t => t.InstanceIds.Contains(tvId));
            }
            return TargetTreeId(targetTree);
        }
        public virtual Guid? GotoPageForTreeMeasurementInstanceId(Guid id)
        {
            // Returns the given id unchanged, without checking any list.
            return id;
        }
        public virtual Guid? GotoPageForTreeSector(int sectorNumber)
        {
            TreeDetailVm targetTree = null;
            if ((TreeDetails != null) && TreeDetails.Any() && TreeDetails.First().Number.HasValue)
            {
                // The plot's own trees from every visit are searched first, lowest number in the
                // sector first. The fallback searches global trees of the current visit only.
                targetTree = PlotMeasurement.TreeDetailVms.Where(t => t.TaggingSectorNumber == sectorNumber).OrderBy(t => t.Number).FirstOrDefault() ??
                    _Global.TreeDetails.Where(t => t.TaggingSectorNumber == sectorNumber && t.SiteVisitId == _Global.SiteVisitId).OrderBy(t => t.Number).FirstOrDefault();
                // A tree from another visit is swapped for the current visit's tree with the same
                // number, or for null if there is none.
                if (targetTree != null && targetTree.SiteVisitId != _Global.SiteVisitId)
                {
                    targetTree = TreeDetails.FirstOrDefault(t => t.Number == targetTree.Number && t.SiteVisitId == _Global.SiteVisitId);
                }
            }
            return TargetTreeId(targetTree);
        }
        public virtual void Initialize()
        {
        }

        public virtual IEnumerable<LogAssessment> LogsForPage()
        {
            // Logs and damages are copied into lists; a null repository gives empty lists.
            return _Repository == null ? new List<LogAssessment>() : _Repository.LogAssessments().ToList();
        }

        public virtual IEnumerable<TreeDamage> DamagesForPage()
        {
            return _Repository == null ? new List<TreeDamage>() : _Repository.TreeDamages().ToList();
        }

        public virtual IEnumerable<TreeLossIndicatorVm> LossForPage()
        {
            // Loss indicators are returned as the repository gives them, without copying.
            return _Repository == null ? new List<TreeLossIndicatorVm>() : _Repository.TreeLossIndicatorVms();
        }
        #region ITreeListPager Members

        public virtual string PagedTreeInfoText(TreeDetailVm tvm)
        {
            return "Not Paged.";
        }

        /// <summary>
        /// With a single page there are no page contents to keep in step, so the paging hooks from
        /// here to UpdatePagedTree do nothing.
        /// </summary>
        public virtual void AddPagedTree(TreeDetailVm insertAfterTree, TreeDetailVm tree)
        {
        }

        public virtual void RemovePagedTree(TreeDetailVm tvm)
        {
        }

        public virtual void RenumberPagedTree(TreeDetailVm tvm, int? oldTreenum, int? newTreeNum)
        {
        }

        public virtual void ReSectorPagedTree(TreeDetailVm tvm)
        {
        }

        public virtual void UpdatePagedTree(TreeDetailVm tree)
        {
        }

        public virtual bool TreeNumberIsLoaded(Nullable<int> treeNumber)
        {
            // Every tree is loaded, so each load check returns true.
            return true;
        }

        public virtual bool TreeSectorIsLoaded(int sector)
        {
            return true;
        }

        public virtual bool TreeValidationIdIsLoaded(Guid tmId)
        {
            return true;
        }

        public virtual int CurrentTreeListPageNumber
        {
            get { return 1; }
        }

        public virtual int TreeListPageCount
        {
            get { return 1; }
        }

        #endregion
        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // Runs its body once; later calls do nothing. Disposing clears only the domain
            // processor reference.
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
