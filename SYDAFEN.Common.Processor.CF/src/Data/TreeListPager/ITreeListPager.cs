/*
 * Declares paging over a plot's tree details. It has a count, a NeedToPage flag, page navigation,
 * and per-page logs, damages and losses. Initialize and ResetPaging stand apart from the Goto
 * calls.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Data.TreeListPager
{
  public interface ITreeListPager
  {
    int TreeCount { get; }
    bool NeedToPage { get; }
    void Initialize();
    /// <summary>
    /// Takes an optional plot measurement id, the tree detail collection and the current index, and
    /// returns a plain int.
    /// </summary>
    int NextTreeNumber(Guid? plotMeasurementId,
      IIdSelfTrackingCollection<TreeDetailVm> treeDetails, int curTreeIndex);

    int CurrentPage { get; }
    int PageCount { get; }
    /// <summary>
    /// Each Goto call returns a bool, which a caller can check before relying on CurrentPage.
    /// </summary>
    bool GotoFirstPage();
    bool GotoNextPage();
    bool GotoPreviousPage();
    void ResetPaging();
    void RemovePagedTree(TreeDetailVm tvm);
    string TreeSequenceText(int? treeNumber);
    IIdSelfTrackingCollection<TreeDetailVm> PersistedTreeDetailVms { get; }
    IIdSelfTrackingCollection<TreeDetailVm> SampleTrees { get; }
    /// <summary>
    /// Unlike PersistedTreeDetailVms, this takes a site visit id to pick the visit.
    /// </summary>
    IIdSelfTrackingCollection<TreeDetailVm> PersistedSampleTreeDetailVms(Guid siteVisitId);
    IEnumerable<LogAssessment> LogsForPage();
    IEnumerable<TreeDamage> DamagesForPage();
    IEnumerable<TreeLossIndicatorVm> LossForPage();
  }
}
