/*
 * Declares paging over a plot's tree details. A pager is initialised, moved between pages, and can
 * have trees removed. It also exposes the persisted and sample tree collections, plus the logs,
 * damages and loss indicators for the current page.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Data.TreeListPager {
    public interface ITreeListPager {
        int TreeCount { get; }
        bool NeedToPage { get; }

        void Initialize();
        int NextTreeNumber( Guid? plotMeasurementId, IIdSelfTrackingCollection<TreeDetailVm> treeDetails, int curTreeIndex );
        int CurrentPage { get; }
        int PageCount { get; }
        /// <summary>
        /// Each move returns a bool, so callers can check the outcome before using the page's data.
        /// </summary>
        bool GotoFirstPage();
        bool GotoNextPage();
        bool GotoPreviousPage();
        void ResetPaging();
        void RemovePagedTree( TreeDetailVm tvm );
        string TreeSequenceText( int? treeNumber );
        IIdSelfTrackingCollection<TreeDetailVm> PersistedTreeDetailVms { get; }
        IIdSelfTrackingCollection<TreeDetailVm> SampleTrees { get; }
        IEnumerable<LogAssessment> LogsForPage();
        IEnumerable<TreeDamage> DamagesForPage();
        IEnumerable<TreeLossIndicatorVm> LossForPage();
    }
}
