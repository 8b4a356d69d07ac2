using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data.TreeListPager;

namespace SYDAFEN.Common.Processor.Core
{
    /// <summary>
    /// Single point facade for all data layer functions
    /// </summary>
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor
    {
        #region Public Properties
        public bool HavePreviousTreePage
        {
            // With a single page there is nothing before it, so this is false even if CurrentPage
            // reports a value above 1.
            get { return TreeListPager.NeedToPage && TreeListPager.CurrentPage > 1; }
        }

        public IIdSelfTrackingCollection<TreeDetailVm> FetchFirstTreePage()
        {
            // Moves the pager before reading TreeDetailVms, so the returned collection reflects
            // the first page and not whatever page was shown before.
            TreeListPager.GotoFirstPage();
            return TreeDetailVms;
        }

        public IIdSelfTrackingCollection<TreeDetailVm> FetchNextTreePage()
        {
            // Returns the same TreeDetailVms collection after moving, so callers holding an
            // earlier reference see the new page's trees rather than a separate list.
            TreeListPager.GotoNextPage();
            return TreeDetailVms;
        }

        public IIdSelfTrackingCollection<TreeDetailVm> FetchPreviousTreePage()
        {
            // Callers should check HavePreviousTreePage first, since this method does not test the
            // page bounds itself.
            TreeListPager.GotoPreviousPage();
            return TreeDetailVms;
        }
        #endregion Public Properties

        #region Public Methods

        #region Public Methods - Tree List Pager interface
        public bool TreeListIsPaged
        {
            get
            {
                return TreeListPager.NeedToPage;
            }
        }

        public int TotalTreeCount
        {
            get
            {
                // Counts all trees on the site across every page, not only the trees in the
                // current page.
                return TreeListPager.TreeCount;
            }
        }

        public string PagedTreeInfoText(TreeDetailVm tvm)
        {
            return TreeListPagerProcessor.PagedTreeInfoText(tvm);
        }

        public string TreeSequenceText(int? treeNumber)
        {
            return TreeListPagerProcessor.TreeSequenceText(treeNumber);
        }

        // use when adding new QuickLoggedTree into TreeDetailVms
        public void AddPagedTree(TreeDetailVm insertAfterTree, TreeDetailVm tree)
        {
            TreeListPagerProcessor.AddPagedTree(insertAfterTree, tree);
        }

        // use when removing QuickLoggedTree from TreeDetailVms
        public void RemovePagedTree(TreeDetailVm tvm)
        {
            TreeListPagerProcessor.RemovePagedTree(tvm);
        }

        // user when changing tree number
        public void RenumberPagedTree(TreeDetailVm tvm, int? oldTreenum, int? newTreeNum)
        {
            TreeListPagerProcessor.RenumberPagedTree(tvm, oldTreenum, newTreeNum);
        }

        // use when changing TaggingSectorNumber (TreeQuadrant in WA) or SiteSectorNumber
        // will bring all trees off the current page except for the edited tvm
        // use when TreeorQuadrant changes or SiteSectorNumber changes
        public void ReSectorPagedTree(TreeDetailVm tvm)
        {
            // After this call only the edited tree is kept from the current page, so any other
            // trees a caller still holds from that page are stale.
            TreeListPagerProcessor.ReSectorPagedTree(tvm);
        }

        // Use with TreeDetailVMs when editing the DBH or TreatmentPriority of a tree
        // Note that this does not allow you to resort the trees
        public void UpdatePagedTree(TreeDetailVm tree)
        {
            // Trees keep their current order, so a change to DBH or TreatmentPriority does not
            // move the tree within the list.
            TreeListPagerProcessor.UpdatePagedTree(tree);
        }

        public IEnumerable<Guid> TreeInstanceIds
        {
            get
            {
                return TreeListPagerProcessor.TreeInstanceIds;
            }
        }

        /// <summary>
        /// The page argument selects which page to count; it need not be the page currently loaded.
        /// </summary>
        public int CurrentVisitTreeCountForPage(int page)
        {
            return TreeListPagerProcessor.CurrentVisitTreeCountForPage(page);
        }
        #endregion Public Methods - Tree List Pager interface

        #endregion Public Methods
    }
}
