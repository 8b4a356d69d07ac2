using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Tool;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.UI.Forms.Tool;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.UI;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;
using SYDAFEN.Mobile.UI.Grids.Core;

namespace SYDAFEN.Mobile.UI.Forms.TreeDetail
{
    /// <summary>
    /// Base form for the tree list (small and large).
    /// </summary>
    /// <remarks>
    /// All derived forms are very similar, so modify the method calls here instead of overriding
    /// in the derived forms. Methods with no implementation here are meant to be overridden.
    /// When overriding methods like OnSave or OnValidate, remember to call the base class.
    /// </remarks>
    public class FormTreeListBase : CommandedToggleForm
    {
        #region COMMENTS_LABELS

        protected const string COMMENT_CURRENT_LABEL = "Tree Measurement";
        protected const string COMMENT_F4_BUTTON_LABEL = "Plot Meas.";
        protected const string COMMENT_F5_BUTTON_LABEL = "Tree Meas.";
        protected const string COMMENT_PARENT_LABEL = "Plot Measurement";

        #endregion

        private readonly bool _plotMeasurementTypeAll;
        private PlotMeasurement _plotMeasurement;
        private Guid? _plotId;
        private int? _plotNumber;
        private SiteTreeCandidateCalculator _siteTreeCandidateCalculator;
        private IIdSelfTrackingCollection<TreeDetailVm> _treeDetails;
        private string _RowCounterFormatString;

        private delegate bool ArrowMovement();

        private delegate IIdSelfTrackingCollection<TreeDetailVm> DomainPageFetcher();

        /// <summary>
        /// Parameterless ctor.
        /// </summary>
        public FormTreeListBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormTreeListBase"/> class.
        /// </summary>
        /// <param name="domainProcessor">The domain processor.</param>
        /// <param name="dataGlobal">The data global.</param>
        /// <param name="global">The global.</param>
        /// <param name="waitCursor">The wait cursor.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="validator">The validator.</param>
        /// <param name="lookupCache">The lookup cache.</param>
        /// <param name="viewMetadataProvider">The view metadata provider.</param>
        /// <param name="activeView">The active view.</param>
        /// <param name="undo">The undo.</param>
        /// <param name="viewMappingProvider">The view mapping provider.</param>
        /// <param name="commandControllerProvider">The command controller provider.</param>
        /// <param name="viewInfo">The view info.</param>
        /// <param name="validationResult">The validation result.</param>
        /// <param name="plotMeasurementType">Type of the plot measurement.</param>
        /// <param name="plotNumber">The plot number.</param>
        /// <param name="siteVisitSequence">The site visit sequence.</param>
        public FormTreeListBase(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            ViewInfo viewInfo,
            ValidationResult validationResult,
            PlotMeasurementType? plotMeasurementType,
            int? plotNumber,
            SiteVisitSequence? siteVisitSequence)
            : base(
                  domainProcessor,
                  dataGlobal,
                  global,
                  waitCursor,
                  toolTip,
                  validator,
                  lookupCache,
                  viewMetadataProvider,
                  activeView,
                  undo,
                  viewMappingProvider,
                  commandControllerProvider,
                  viewInfo,
                  validationResult,
                  siteVisitSequence)
        {
            // A validation result moves paging to the page holding the tree under validation
            // before the instance lookup below reads the loaded tree details.
            if (validationResult != null)
            {
                _DomainProcessor.GotoPageForTreeValidationId(validationResult.InstanceId);
            }

            if (_InstanceId.HasValue)
            {
                // SingleOrDefault throws if two loaded trees share the instance id; a tree not
                // found falls back to showing all plot types.
                var treeDetail = AllTreeDetails.SingleOrDefault(td => td.Id == _InstanceId.Value);
                PlotMeasurementType = treeDetail != null ? treeDetail.PlotMeasurementType : Common.Domain.Enum.PlotMeasurementType.TM;
            }
            else
            {
                if (plotMeasurementType.HasValue)
                {
                    PlotMeasurementType = plotMeasurementType.Value;
                    PlotNumber = plotNumber;
                }
                else
                {
                    PlotMeasurementType = Common.Domain.Enum.PlotMeasurementType.TM;
                    // Set only when neither an instance nor a plot type was given; a constructor
                    // passing All explicitly leaves this flag false.
                    _plotMeasurementTypeAll = true;
                }
            }
        }

        protected Guid? PlotId
        {
            get
            {
                return _plotId;
            }

            set
            {
                // Both setters also write through to the global state, so other forms read the
                // same plot id and number.
                _plotId = _Global.TreePlotId = value;
            }
        }

        protected int? PlotNumber
        {
            get
            {
                return _plotNumber;
            }

            set
            {
                _plotNumber = _Global.TreePlotNumber = value;
            }
        }

        public IIdSelfTrackingCollection<TreeDetailVm> AllTreeDetails
        {
            get
            {
                return _Global.TreeDetails;
            }
        }

        public override string CommentsTitleText
        {
            get { return "Tree Measurement Comments"; }
        }

        public TreeDetailVm CurrentTree
        {
            get
            {
                return _Global.TreeDetail;
            }

            set
            {
                _Global.SetTreeDetail(value);
            }
        }

        protected virtual TreeDetailsGrid Grid
        {
            get
            {
                return null;
            }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // When the list is paged, ids come from the domain processor so trees on pages not
                // loaded are still included; otherwise each loaded tree contributes all of its own
                // instance ids.
                var allIds = _DomainProcessor.TreeListIsPaged ? _DomainProcessor.TreeInstanceIds : TreeDetails.SelectMany(td => td.InstanceIds);
                var list = new List<Guid>(allIds.Count() + 1);
                list.AddRange(allIds);

                // The full id list is copied into a list before return; the collection call here
                // is the only memory reclaim on this getter.
                GC.Collect();
                return list;
            }
        }

        protected override bool IsDirty
        {
            get
            {
                var isDirty = TreeDetails.MustSave || PlotMeasurement.MustSave;
                return isDirty;
            }
        }

        protected PlotMeasurement PlotMeasurement
        {
            get
            {
                // For ground call sites the plot number is recovered from the instance tree's plot
                // measurement; Single throws when that tree is not among the loaded tree details.
                if (!PlotNumber.HasValue && _DataGlobal.SitePurpose.IsGroundCall() && _InstanceId.HasValue)
                {
                    PlotNumber = _DomainProcessor.PlotMeasurement(_Global.TreeDetails.Single(td => td.Id == _InstanceId.Value).PlotMeasurementId).PlotNumber;
                }

                // Cached after the first read; a null type yields null, and a later type or number
                // change does not refresh the cache.
                var pm = _plotMeasurement ?? (_plotMeasurement = PlotMeasurementType == null
                                                               ? null
                                                               : _Global.PlotMeasurementNoCreate(PlotMeasurementType.Value,
                                                                                                 SiteVisitSequence.Current,
                                                                                                 PlotNumber));

                // The plot id is taken from the measurement only once, when it is still unset.
                if (!PlotId.HasValue && pm != null)
                {
                    PlotId = pm.PlotId;
                }

                return pm;
            }
        }

        public PlotMeasurementType? PlotMeasurementType { get; set; }

        protected virtual Label RowCountLabel
        {
            get
            {
                return null;
            }
        }

        protected SiteTreeCandidateCalculator SiteTreeCandidateCalculator
        {
            get
            {
                return _siteTreeCandidateCalculator ?? (_siteTreeCandidateCalculator = Injector.Resolve<SiteTreeCandidateCalculator>());
            }
        }

        protected IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get
            {
                // Lazily taken from the plot measurement, which throws if PlotMeasurement is null;
                // BindTreeGrid replaces it with the bound list.
                return _treeDetails ?? (_treeDetails = PlotMeasurement.TreeDetailVms);
            }

            set
            {
                _treeDetails = value;
            }
        }

        /// <summary>
        /// If the tree being validated is not loaded, go to its page and, when no tree
        /// is current, select the first tree of the current site visit.
        /// </summary>
        protected override bool CanShowValidationError()
        {
            if (!_DomainProcessor.TreeValidationIdIsLoaded(_ValidationResult.InstanceId))
            {
                _DomainProcessor.GotoPageForTreeValidationId(_ValidationResult.InstanceId);

                if (_Global.TreeDetail == null)
                {
                    // First throws when no tree of the current site visit is loaded, and the
                    // SiteVisitId.Value read throws when there is no site visit id.
                    _Global.SetTreeDetail(PlotMeasurement.TreeDetailVms.First(td => td.SiteVisitId == _Global.SiteVisitId.Value));
                }
            }

            return base.CanShowValidationError();
        }

        /// <summary>
        /// Deletes the tree.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        /// <remarks>This default implementation returns true. It should be
        /// overriden by derived classes to perform the tree delete.</remarks>
        protected virtual bool DeleteTree()
        {
            return true;
        }

        private void InnerUpdateTreeCountText()
        {
            if (RowCountLabel == null)
            {
                return;
            }

            // PlotMeasurementType.Value throws when the type is null and trees for all plots are
            // not shown.
            var measurementType = _Global.ShowTreesForAllPlots ? "All" : PlotMeasurementType.Value.GetPlotCategory(_DataGlobal.SitePurpose).Name();

            if (TreeDetails == null)
            {
                RowCountLabel.Text = measurementType;
            }
            else
            {
                // Distinct tree ids, so a tree shown over several rows is counted once in the
                // total.
                var rowCount = TreeDetails.Select(td => td.TreeId).Distinct().Count();

                if (CurrentTree == null)
                {
                    if (Grid.CurrentRow == null)
                    {
                        RowCountLabel.Text = measurementType;
                    }
                    else
                    {
                        // When no tree is current, the counter shows the total as both position
                        // and count, and only when the grid row index is within the bound list.
                        if (TreeDetails.Count() > Grid.CurrentRow.Index)
                        {
                            RowCountLabel.Text = String.Format(_RowCounterFormatString, rowCount, rowCount);
                        }
                    }
                }
                else
                {
                    // Position of the current tree counted by distinct tree id, so several rows
                    // sharing one tree id count once. For example, rows with ids A, A, B before
                    // current tree C give 2 + 1 = 3.
                    var newRowCount = (TreeDetails.TakeWhile(tree => tree.TreeId != CurrentTree.TreeId).Select(tree => tree.TreeId).Distinct().Count()) + 1;
                    // In paged mode the sequence text comes from the domain processor, since local
                    // positions only cover the loaded page.
                    RowCountLabel.Text = _DomainProcessor.TreeListIsPaged
                                                ? _DomainProcessor.TreeSequenceText(CurrentTree.Number)
                                                : String.Format(_RowCounterFormatString, newRowCount, rowCount);
                }
            }

            // Add a text for the previous visit to the counter label.
            if (SiteVisitSequence == SiteVisitSequence.Previous)
            {
                RowCountLabel.Text += " Prev.";
            }
        }

        /// <summary>
        /// Inserts the tree.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        /// <remarks>This default implementation returns true. In actuality
        /// it should be overriden by derived classes to perform the tree insert
        /// if the tree is a plot tree.</remarks>
        protected virtual bool InsertTree()
        {
            return true;
        }

        protected void ShowJumpToTree(DataGridView dgv)
        {
            // The jump dialog is offered only for a single plot, outside site tree mode, and when
            // at least one loaded tree belongs to the current site visit.
            if (!_Global.ShowTreesForAllPlots &&
               !_Global.OnlyShowSiteTrees &&
               !_Global.TreeDetails.All(td => td.SiteVisitId != _Global.SiteVisitId))
            {
                var dlg = Show<JumpDlg>(Injector.IsParameter(PlotMeasurementType, "plotMeasurementType"));
                if (dlg.DialogResult == DialogResult.OK)
                {
                    _WaitCursor.Wait();
                    Log.Debug(string.Format("Attempting to jump to tree {0}",
                        (dlg.Value as TreeDetailVm).Number));
                    // The jump runs after this key handler returns; the dialog's value is assumed
                    // to be a tree detail with a number.
                    BeginInvoke(
                        new Action(
                            () =>
                            JumpWithPaging(dgv, dlg.PageChanged,
                                           (dlg.Value as TreeDetailVm).Number.Value)));
                }
            }
        }

        protected void JumpWithPaging(DataGridView dgv, bool pageChanged, int? treeNumber)
        {
            // Cell change events are suppressed while the current cell moves so the jump is not
            // treated as an edit; they are turned back on at the end.
            Grid.SuppressCellValueChanged = true;
            if (pageChanged)
            {
                // A jump that changed page rebuilds the list view and closes this form instead of
                // moving within the grid.
                ShowTreeDetailList();
            }
            else
            {
                var columnIndex = Grid.CurrentCell.ColumnIndex;
                int gotoRowIndex = JumpToTree(dgv, treeNumber, columnIndex);
                dgv.CurrentCell = dgv.GetNextBestCell(Grid[columnIndex, gotoRowIndex]);
            }

            _WaitCursor.Default();
            Grid.SuppressCellValueChanged = false;
        }

        /// <summary>
        /// Goes to the row at index.
        /// </summary>
        /// <param name="dgv">The grid.</param>
        /// <param name="treeNumber">The tree number.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <returns>Row index of the found collection.</returns>
        protected int JumpToTree(DataGridView dgv, int? treeNumber, int columnIndex)
        {
            // IndexOf returns the row of the tree with this number in the current site visit; the
            // result is used directly as a grid row index.
            var gotoRowIndex = TreeDetails.IndexOf(
                td =>
                td.Number == treeNumber &&
                td.SiteVisitId == _DataGlobal.SiteVisitId);

            dgv.CurrentCell = dgv[columnIndex, gotoRowIndex];
            return gotoRowIndex;
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        protected override bool OnCtrlF1()
        {
            if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
            {
                // Switches only when the requested type differs from the current one; a null
                // current type also switches.
                if (PlotMeasurementType != Common.Domain.Enum.PlotMeasurementType.TM ||
                    !PlotMeasurementType.HasValue)
                {
                    ViewManager.SwitchToView(GetType(), Injector.IsParameter(Common.Domain.Enum.PlotMeasurementType.TM, "plotMeasurementType"));
                }
            }

            return true;
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        protected override bool OnCtrlF2()
        {
            if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
            {
                if (PlotMeasurementType != Common.Domain.Enum.PlotMeasurementType.AuxN ||
                    !PlotMeasurementType.HasValue)
                {
                    ViewManager.SwitchToView(GetType(), Injector.IsParameter(Common.Domain.Enum.PlotMeasurementType.AuxN, "plotMeasurementType"));
                }
            }

            return true;
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        protected override bool OnCtrlF3()
        {
            if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
            {
                if (PlotMeasurementType != Common.Domain.Enum.PlotMeasurementType.AuxE ||
                    !PlotMeasurementType.HasValue)
                {
                    ViewManager.SwitchToView(GetType(), Injector.IsParameter(Common.Domain.Enum.PlotMeasurementType.AuxE, "plotMeasurementType"));
                }
            }

            return true;
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        protected override bool OnCtrlF4()
        {
            if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
            {
                if (PlotMeasurementType != Common.Domain.Enum.PlotMeasurementType.AuxS ||
                    !PlotMeasurementType.HasValue)
                {
                    ViewManager.SwitchToView(GetType(), Injector.IsParameter(Common.Domain.Enum.PlotMeasurementType.AuxS, "plotMeasurementType"));
                }
            }

            return true;
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        protected override bool OnCtrlF5()
        {
            if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
            {
                if (PlotMeasurementType != Common.Domain.Enum.PlotMeasurementType.AuxW ||
                    !PlotMeasurementType.HasValue)
                {
                    ViewManager.SwitchToView(GetType(), Injector.IsParameter(Common.Domain.Enum.PlotMeasurementType.AuxW, "plotMeasurementType"));
                }
            }

            return true;
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        protected override bool OnEsc()
        {
            // The base handler runs first so its result is kept, then the form returns home or to
            // validation results and closes.
            var result = base.OnEsc();

            // Skip back to where we came from.
            ViewManager.ShowHomeOrValidationResults();

            // Close this view.
            Close();

            return result;
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is Pressed
        /// </summary>
        /// <returns>True if you want the event to be marked as handled</returns>
        protected override bool OnF10()
        {
            // Toggling visits is allowed when all plots are shown, or in site tree mode when not
            // selecting candidates and not at a ground call site.
            if (_Global.ShowTreesForAllPlots || (_Global.OnlyShowSiteTrees && !_Global.SelectingSiteTreeCandidates && !_DataGlobal.SitePurpose.IsGroundCall()))
            {
                var toggledSiteVisitSequence = ToggledSequence;

                // Can't be currently in the establishment, so if the previous
                // is wanted, only do the toggle if the plot measurement category
                // was found in the current establishment.
                var inEstablishment = !_Global.IsCurrentSiteVisitEstablishment;
                if (inEstablishment && toggledSiteVisitSequence == SiteVisitSequence.Previous && !_Global.ShowTreesForAllPlots)
                {
                    inEstablishment = _Global.GetTreePlotClusters(SiteVisitSequence.Previous).Keys.Contains(PlotMeasurement.Category);
                }

                if (!inEstablishment)
                {
                    _ToolTip.Set("There is no data For a prior visit.", ErrorType.Error, true);
                }
                else
                {
                    // The same form is reopened for the toggled visit with this plot number and
                    // type, and this instance then closes.
                    ViewManager.SwitchToView(
                            GetType(),
                            Injector.IsParameter(toggledSiteVisitSequence, "siteVisitSequence"),
                            Injector.IsParameter(PlotMeasurement.PlotNumber, "plotNumber"),
                            Injector.IsParameter(PlotMeasurement.MeasurementType, "plotMeasurementType"));
                    Close();
                }
            }

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            _WaitCursor.Wait();
            base.OnLoad(sender, e);

            // The counter format depends on type and number, so it is read after the base load has
            // run.
            _RowCounterFormatString = _DomainProcessor.TreeCounterStringFormat(PlotMeasurementType, PlotNumber);

            // The grid needs type and measurement before binding so its columns and read-only
            // rules match.
            Grid.PlotMeasurementType = PlotMeasurementType;
            Grid.PlotMeasurement = PlotMeasurement;

            // Bind the tree grid after the give measurement type has been determined.
            BindTreeGrid();
            InnerUpdateTreeCountText();

            _WaitCursor.Default();
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        protected override bool OnSave()
        {
            // Filter tress that need validation along the key upstreams.
            var dirtyTrees = TreeDetails.Where(td => td.ItemInTreeMustValidate()).ToList();
            // Saves by the current tree's plot type and the global plot number; throws if no tree
            // is current.
            var result = _Global.SavePlotMeasurement(_Global.TreeDetail.PlotMeasurementType, _Global.TreePlotNumber);

            if (dirtyTrees.Any())
            {
                // Update the tree information in case the paging is involved.
                dirtyTrees.ForEach(td => _DomainProcessor.UpdatePagedTree(td));

                // Specify the must validate status in the key parent.
                PlotMeasurement.MustValidate = true;
                PlotMeasurement.TreeDetailVms.MustValidate = true;
                dirtyTrees.ForEach(mv => mv.SetTreeMustValidate(true));

                // Specify being dirty in data carrier.
                _Global.PlotClusters[PlotMeasurement.Category].Single(pc => pc.Id == PlotMeasurement.Id).MustValidate = true;
            }

            return result;
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <returns>If the required actions should be performed to denote
        /// the event has been handled (stop handler processing).</returns>
        protected override bool OnValidate()
        {
            return true;
        }

        /// <summary>
        /// Sets up the parent comment source.
        /// </summary>
        protected void SetupCommentsParent()
        {
            CommentSources.Add(new CommentSource(COMMENT_PARENT_LABEL,
                                                 COMMENT_F4_BUTTON_LABEL,
                                                 PlotMeasurement,
                                                 string.Empty,
                                                 -1));
        }

        /// <summary>
        /// Called by the on key down event handler in BaseForm when a key is pressed.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>Whatever action was taken.</returns>
        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status)
        {
            // The caller's status is replaced: CMI Lite sites disable sample tree insert, copy and
            // delete, others get a fresh empty status.
            var visitCommandStatus = new CommandFormStatus();
            if (_DataGlobal.SitePurpose.Value.IsCmiLite())
            {
                visitCommandStatus.AddStatus(CommandFormStatus.FormFunctionId.SampleTreeInsert, false);
                visitCommandStatus.AddStatus(CommandFormStatus.FormFunctionId.CopySample, false);
                visitCommandStatus.AddStatus(CommandFormStatus.FormFunctionId.SampleTreeDelete, false);
            }

            var result = base.ShowCommandForm(out handled, visitCommandStatus);
            // Actions the base form handled are returned as they are; the cases below handle the
            // rest and set handled themselves.
            if (!handled)
            {
                _Global.CurrentView = GetType();
                switch (result)
                {
                    case CommandAction.CannedNotes:
                        ShowCannedNotes();
                        handled = true;
                        break;
                    case CommandAction.TreeInsert:
                        handled = InsertTree();
                        break;
                    case CommandAction.TreeDelete:
                        handled = DeleteTree();
                        break;
                    case CommandAction.StemMap:
                        if (!_DataGlobal.SitePurpose.IsGroundCall())
                        {
                            // The stem map is shown modally and disposed on return; ground call
                            // sites skip it but the action still counts as handled.
                            using (var frm = Show<FormStemMap>(Injector.IsParameter(PlotMeasurementType, "plotMeasurementType")))
                            {
                            }
                        }

                        handled = true;
                        break;
                    case CommandAction.CalCulator:

                        OnF12();
                        handled = true;
                        break;
                    case CommandAction.Unmarked:
                        handled = OnF2();
                        break;
                    case CommandAction.Shortleaf:
                        handled = OnF3();
                        break;
                    case CommandAction.Cluster:
                        handled = OnF4();
                        break;
                    case CommandAction.Dead:
                        handled = OnF5();
                        break;
                    case CommandAction.MapReference:
                        handled = OnF6();
                        break;
                }
            }

            return result;
        }

        private void ShowCannedNotes()
        {
            // Nothing is done when the grid has no current row.
            if (this.Grid.CurrentRow == null)
            {
                return;
            }

            if (this.Grid.CurrentRow.ReadOnly)
            {
                SYDAFEN.Common.UI.Textboxes.Msg.Info("Cannot edit notes for previous visits.");
                return;
            }

            var cannedNoteDlg = Show<CannedNoteDlg>();
            if (cannedNoteDlg.DialogResult == DialogResult.OK && CurrentTree != null && !cannedNoteDlg.SelectedNote.IsNullOrEmpty())
            {
                // The note is appended after a space to existing comments, never replacing them.
                CurrentTree.Comments += " " + cannedNoteDlg.SelectedNote;
            }
        }

        public override void ShowCommentsForm()
        {
            if (CurrentTree != null && !CurrentTree.IsReadOnly)
            {
                Show<CommentsDlg>(Injector.IsParameter(CommentSources, "comments"),
                                  Injector.IsParameter(CommentsTitleText, "commentsTitle"),
                                  Injector.IsParameter(SiteVisitSequence.Current, "siteVisitSequence")
                );
            }
        }

        /// <summary>
        /// Shows the tree detail list.
        /// </summary>
        protected void ShowTreeDetailList()
        {
            if (_Global.SelectingSiteTreeCandidates)
            {
                ViewManager.SwitchToView<FormTreeDetailsList>();
            }
            else
            {
                if (_Global.TreeDetail != null)
                {
                    ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details List"),
                                                    "Tree Details List",
                                                    _Global.TreeDetail.Id,
                                                    typeof(TreeDetailVm)));
                }
                else
                {
                    ViewManager.SwitchToView<FormTreeDetailsList>(Injector.IsParameter(PlotMeasurementType, "plotMeasurementType"), Injector.IsParameter(PlotNumber, "plotNumber"));
                }
            }

            Close();
        }

        /// <summary>
        /// Update the tree count text.
        /// </summary>
        protected void UpdateTreeCountText()
        {
            // Deferred so the label is updated after the grid finishes changing its current row.
            BeginInvoke(new Action(InnerUpdateTreeCountText));
        }

        protected override bool OnArrowDown()
        {
            // At the last row with a next page, the fetch is offered instead of moving; a declined
            // fetch falls back to the normal move.
            if (!_Global.OnlyShowSiteTrees &&
                 _DomainProcessor.HaveNextTreePage &&
                 Grid.CurrentCell.RowIndex == TreeDetails.Count - 1)
            {
                // Get the work done on the UI thread.
                BeginInvoke(new Action(() => FetchPage("next", _DomainProcessor.FetchNextTreePage, base.OnArrowDown)));
                return true;
            }

            return base.OnArrowDown();
        }

        protected override bool OnArrowUp()
        {
            // Fires at row 1 as well as 0, so the previous page is offered one row before the top.
            if (!_Global.OnlyShowSiteTrees &&
                 _DomainProcessor.HavePreviousTreePage &&
                 Grid.CurrentCell.RowIndex <= 1)
            {
                // Get the work done on the UI thread.
                BeginInvoke(new Action(() => FetchPage("previous", _DomainProcessor.FetchPreviousTreePage, base.OnArrowUp)));
                return true;
            }

            return base.OnArrowUp();
        }

        /// <summary>
        /// Gets the global tree details.
        /// </summary>
        /// <returns>Fully populated tree details.</returns>
        private IIdSelfTrackingCollection<TreeDetailVm> GlobalTreeDetails()
        {
            return _Global.TreeDetails;
        }

        /// <summary>
        /// Fetches the page.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <param name="fetcher">The fetcher.</param>
        /// <param name="arrowmover">The arrowmover.</param>
        private void FetchPage(string direction, DomainPageFetcher fetcher, ArrowMovement arrowmover)
        {
            var msg = string.Format("Fetch the {0} sector(s)?", direction);
            if (SYDAFEN.Common.UI.Textboxes.Msg.YN(msg))
            {
                _WaitCursor.Wait();
                // Unsaved edits are saved before the fetch replaces the loaded trees, and the
                // tree, its cluster and its measurement are flagged for validation.
                if (CurrentTree.MustSave)
                {
                    Save();
                    GC.Collect();
                    CurrentTree.MustValidate = true;

                    if (CurrentTree.MustValidate)
                    {
                        Grid.PlotCluster.MustValidate = true;
                        Grid.PlotMeasurement.MustValidate = true;
                        CurrentTree.SetTreeMustValidate(true);
                    }
                }
                fetcher();
                _WaitCursor.Default();

                // After a backward fetch the last tree becomes current so the cursor continues
                // from the bottom of the earlier page.
                if (direction == "previous")
                {
                    _Global.SetTreeDetail(_Global.TreeDetails.Last());
                }

                // The list is rebuilt in a new view and this form closes, so nothing here may
                // touch the grid afterwards.
                ShowTreeDetailList();
                Close();
            }
            else
            {
                arrowmover();
            }
        }

        /// <summary>
        /// Binds the tree grid.
        /// </summary>
        private void BindTreeGrid()
        {
            // Retrieve the loaded tree details conducted in the site visits.
            var siteVisitId = _Global.GetSiteVisitId(SiteVisitSequence);

            // Source order: all plots shows site sample trees or every tree with species of the
            // visit; a single plot shows the first current measurement when selecting candidates,
            // else sample trees or the measurement's trees, or an empty list if that is null.
            var trees = TreeDetails = _Global.ShowTreesForAllPlots
                ? (_Global.OnlyShowSiteTrees
                    ? _DomainProcessor.SampleTrees(siteVisitId.Value)
                    : _Global.TreeDetails.Where(td => td.SiteVisitId == siteVisitId && !td.Species.IsNullOrEmpty()).ToIdSelfTrackingCollection(false))
                : (_Global.SelectingSiteTreeCandidates
                    ? _Global.PlotMeasurements[PlotMeasurementType.Value][SiteVisitSequence.Current][0].TreeDetailVms
                    : (_Global.OnlyShowSiteTrees
                        ? _DomainProcessor.SampleTrees(siteVisitId.Value)
                        : PlotMeasurement.TreeDetailVms ?? new IdSelfTrackingCollection<TreeDetailVm>()));

            // The cast fails for any collection that is not an IdSelfTrackingCollection.
            Grid.BindSource((IdSelfTrackingCollection<TreeDetailVm>)trees);
        }
    }
}
