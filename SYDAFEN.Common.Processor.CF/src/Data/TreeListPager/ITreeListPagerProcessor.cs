/*
 * Declares upkeep of paged tree information as trees are added, removed, renumbered, re-sectored
 * or updated, alongside the page number, page count and text helpers.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Data.TreeListPager
{
    public interface ITreeListPagerProcessor
    {
        int CurrentTreeListPageNumber { get; }
        int TreeListPageCount { get; }
        IEnumerable<PagedTreeInfo> PagedTreeInfo { get; }
        string PagedTreeInfoText(TreeDetailVm tvm);
        string TreeSequenceText(int? treeNumber);
        /// <summary>
        /// Takes the tree to insert after, so a new tree is placed by its neighbour rather than by
        /// index.
        /// </summary>
        void AddPagedTree(TreeDetailVm insertAfterTree, TreeDetailVm tree);
        void RemovePagedTree(TreeDetailVm tvm);
        /// <summary>
        /// Takes both the old and the new tree number, either of which may be null.
        /// </summary>
        void RenumberPagedTree(TreeDetailVm tvm, int? oldTreenum, int? newTreeNum);
        void ReSectorPagedTree(TreeDetailVm tvm);
        void UpdatePagedTree(TreeDetailVm tree);
        int NextTreeNumber(Guid? plotMeasurementId,
          IIdSelfTrackingCollection<TreeDetailVm> treeDetails, int curTreeIndex);
        IEnumerable<Guid> TreeInstanceIds { get; }
        /// <summary>
        /// Counts the current visit's trees for a given page number.
        /// </summary>
        int CurrentVisitTreeCountForPage(int page);
    }
}
