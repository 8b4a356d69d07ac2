/*
 * Shows a plot's tree measurement rows in an editable grid, with a notes box bound to the current
 * tree and a "..." button that only appears when the notes are wider than the box. OnLoad wires
 * the grid's BindExternalControls, ItemDeleted and RowEnter events after base.OnLoad has run. From
 * then on, entering a row updates CurrentTree, the plot number, the single tree comment source and
 * the notes button. Key and command handlers insert or delete trees, jump between section groups
 * on editable rows, switch to other views and then close this one, and toggle a stem-map mode that
 * leaves only the direction, distance and slope columns writable. _isEnabledStemMapEntry mirrors
 * the grid's InStemMapEntryMode, and _locationCode is computed in OnLoad for ground-call sites and
 * stamped on every loaded, inserted and bound tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.Core;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Drawing;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Lib;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using Ninject;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;

namespace SYDAFEN.Mobile.UI.Forms.TreeDetail {
    /// <summary>
    /// This is the mobile Tree Detail List view.
    /// </summary>
    public partial class FormTreeDetailsList : FormTreeListBase {
        //==========================================================
        #region Fields

        private string _locationCode;
        /// <summary>
        /// Toggled only by OnCtrlA and assigned together with the grid's InStemMapEntryMode so the
        /// two agree. While it is true, OnF6 returns at once.
        /// </summary>
        private bool _isEnabledStemMapEntry;
        /// <summary>
        /// Columns that were already read-only the first time stem-map mode was entered. The list
        /// is captured once and reused, so ResetStemMapReadonlyFields leaves those columns
        /// read-only when it makes the others writable again.
        /// </summary>
        private IEnumerable<DataGridViewColumn> _stemMapReadOnlyList;

        #endregion


        //==========================================================
        #region Constructors

        public FormTreeDetailsList() {
            // The injected constructor does not call InitializeComponent; on that path the
            // controls are built in the Initialize override instead.
            InitializeComponent();
        }

        /// <summary>
        /// This constructor is for dependency injection.
        /// </summary>
        [Inject]
        public FormTreeDetailsList(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider, ViewInfo viewInfo, ValidationResult validationResult, PlotMeasurementType? plotMeasurementType, int? plotNumber, SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider, viewInfo, validationResult, plotMeasurementType, plotNumber, siteVisitSequence) {
        }

        #endregion


        //==========================================================
        #region Properties

        public override bool CanShowComments { get { return true; } }

        public override string CommentsTitleText {
            get { return "Tree Measurement Comments"; }
        }

        /// <summary>
        /// The tree details grid.
        /// </summary>
        protected override TreeDetailsGrid Grid { get { return _dgvTreeDetails; } }

        /// <summary>
        /// The view metadata.
        /// </summary>
        private TreeDetailsListViewMetadata Metadata { get { return (TreeDetailsListViewMetadata)_Metadata; } }

        /// <summary>
        /// The label for info about the current row.
		/// </summary>
		protected override Label RowCountLabel { get { return _lblRowInfo; } }

        /// <summary>
        /// The view name.
        /// </summary>
        public override string View { get { return "Tree Details List"; } }

        /// <summary>
        /// In site-tree-only mode, read-only cells are painted with the theme's normal back color
        /// instead of the base read-only color.
        /// </summary>
        protected override Color ReadOnlyBackColor {
            get {
                return _Global.OnlyShowSiteTrees
                           ? Theme.NormalBackColor
                           : base.ReadOnlyBackColor;
            }
        }

        #endregion


        //==========================================================
        #region Methods

        protected override bool DeleteTree() {
            // CanDeleteRow decides whether the grid allows deleting this row. If it refuses,
            // nothing is deleted but the method still returns true (see the return below).
            bool isNotAtEnd = _dgvTreeDetails.CanDeleteRow(_dgvTreeDetails.CurrentRow.Index);
            // The current row must be above the grid's last row. With 5 rows and the cursor on
            // index 4, 4 < 4 is false, so nothing is deleted.
            bool proceed = _dgvTreeDetails.Collection.Any() && _dgvTreeDetails.CurrentRow.Index < _dgvTreeDetails.Rows.Count - 1 && isNotAtEnd;
            if(proceed) {
                InnerDeleteTree();
            }
            // Returns false only when CanDeleteRow allowed the row but the collection was empty or
            // the cursor was on the last row. In every other case it returns true, whether or not
            // a tree was actually removed.
            return proceed || !isNotAtEnd;
        }

        /// <summary>
        /// Deletes the current tree after a yes/no confirmation. Both DeleteTree and the DeleteTree
        /// command call it, after their own row checks.
        /// </summary>
        private void InnerDeleteTree() {
            if(Msg.YN("Do you want to delete the current Tree?")) {
                // A row whose bound item is not a TreeDetailVm cannot be deleted. The user is
                // told, and the row index and first cell value are logged.
                var tdrow = _dgvTreeDetails.CurrentRow.DataBoundItem as TreeDetailVm;
                if(tdrow == null) {
                    Msg.Bang("Unable to delete the current tree.");
                    Log.Debug(String.Format("Unable to delete the current tree.  Row {0} DataBoundItem is not TreeDetailVm (cell tree#{1}).", _dgvTreeDetails.CurrentRow.Index, _dgvTreeDetails.CurrentRow.Cells[0].Value == null ? "null" : _dgvTreeDetails.CurrentRow.Cells[0].Value.ToString()));
                } else {
                    // Single throws if the collection has no tree, or more than one tree, with
                    // this TreeId in the current site visit.
                    TreeDetailVm td = _dgvTreeDetails.Collection.Single(t => t.TreeId == tdrow.TreeId
                                                                             && t.SiteVisitId == _Global.SiteVisitId);
                    // The tree is removed from the domain's paged tree set first and then from the
                    // grid's collection, so the two stay in step.
                    _DomainProcessor.RemovePagedTree(td);
                    _dgvTreeDetails.Remove(td);
                    _dgvTreeDetails.Invalidate();
                    // Passes the current MeasurementStatus value back in, which flags that
                    // property as changed on the plot cluster without giving it a new value.
                    _dgvTreeDetails.PlotCluster.SetDirty("MeasurementStatus", _dgvTreeDetails.PlotCluster.MeasurementStatus);
                }
            }
        }

        /// <summary>
        /// The designer controls are created before base.Initialize runs, so the Grid and label
        /// overrides already return live controls by then.
        /// </summary>
        protected override void Initialize() {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Inserts a blank TreeDetailVm at rowIndex and moves the current cell to the same column
        /// in the new row. On ground-call sites the new tree also gets the location code read in
        /// OnLoad.
        /// </summary>
        private void InsertNewTree(int colIndex, int rowIndex) {
            var td = new TreeDetailVm();
            if(_DataGlobal.SitePurpose.IsGroundCall()) {
                td.LocationForAgeCalc = _locationCode;
            }
            _dgvTreeDetails.Insert(rowIndex, td);
            _dgvTreeDetails.CurrentCell = _dgvTreeDetails[colIndex, rowIndex];
            Invalidate();
        }

        protected override bool InsertTree() {

            int colIndex = _dgvTreeDetails.CurrentCell.ColumnIndex;
            int rowIndex = _dgvTreeDetails.CurrentRow.Index;
            // On an establishment visit the new tree goes in at the current row's index, above it.
            // Otherwise it goes one row lower. With the cursor on row 3, that is index 3 or index
            // 4.
            if(!_Global.IsCurrentSiteVisitEstablishment) {
                rowIndex++;
            }

            InsertNewTree(colIndex, rowIndex);
            return true;
        }

        /// <summary>
        /// Walks backward from the current row past rows that are read-only or whose
        /// MeasurementAnomaly is "D", then moves to the first section of the current column's
        /// section group. A read-only grid does nothing.
        /// </summary>
        protected override bool OnAltF6() {
            if(_dgvTreeDetails.ReadOnly) {
                return true;
            }
            if(_dgvTreeDetails.CurrentCell != null) {
                int rowIndex = _dgvTreeDetails.CurrentCell.RowIndex;
                int columnIndex = _dgvTreeDetails.CurrentCell.ColumnIndex;

                // The walk stops at the first editable row. If stepping back reaches row 0 or a
                // row with no bound item, the method returns without moving the cursor. Example:
                // rows 5 and 6 are read-only and row 4 is editable; starting on row 6 the cursor
                // ends on row 4.
                while(rowIndex > 0) {
                    var row = _dgvTreeDetails.Rows[rowIndex];
                    var td = (TreeDetailVm)row.DataBoundItem;
                    if(td.IsReadOnly == false && td.MeasurementAnomaly != "D") {
                        break;
                    }

                    rowIndex -= 1;
                    if(rowIndex == 0 || _dgvTreeDetails.Rows[rowIndex].DataBoundItem == null) {
                        return true;
                    }
                }

                _dgvTreeDetails.CurrentCell = _dgvTreeDetails[columnIndex, rowIndex];
            }
            // The section is read from the grid metadata column whose Index matches the current
            // column, or is -1 when there is no current cell. FirstSectionInGroup then maps it to
            // the first section of that section's group.
            int? sectionIndex = _dgvTreeDetails.CurrentCell == null ? -1 : _dgvTreeDetails.Metadata.Columns.First(c => c.Index == _dgvTreeDetails.CurrentCell.ColumnIndex).Section;
            int gotoSectionNumber = Metadata.FirstSectionInGroup(sectionIndex.Value);
            _dgvTreeDetails.AdvanceToNextSection(false, null, gotoSectionNumber);
            return true;
        }

        /// <summary>
        /// Runs when the grid binds a tree to the external controls. The tree is wrapped in a new
        /// BindingSource for the notes box, and on ground-call sites it is first given the location
        /// code.
        /// </summary>
        private void OnBindExternalControls(object sender, BindExternalControlsArgs<TreeDetailVm> e) {
            var bindingSource = new BindingSource { DataSource = e.Item };
            if(_DataGlobal.SitePurpose.IsGroundCall()) {
                e.Item.LocationForAgeCalc = _locationCode;
            }

            _tbNotes.Bind(bindingSource);
        }

        /// <summary>
        /// The "..." notes button does the same as F12.
        /// </summary>
        private void OnBtnNotesClick(object sender, EventArgs e) {
            OnF12();
        }

        /// <summary>
        /// Only Ctrl+A and Ctrl+G are handled here. Any other key returns false so the caller can
        /// handle it.
        /// </summary>
        public override bool OnCommandKey(Keys keys) {
            bool handled = false;
            switch(keys) {
                case Keys.Control | Keys.A:
                handled = OnCtrlA();
                break;
                case Keys.Control | Keys.G:
                handled = OnCtrlG();
                break;
            }
            return handled;
        }

        /// <summary>
        /// Toggles stem-map mode. The whole toggle is skipped in site-tree-only mode and on
        /// ground-call sites, but the key is still reported as handled.
        /// </summary>
        protected override bool OnCtrlA() {
            if(!_Global.OnlyShowSiteTrees && !_DataGlobal.SitePurpose.IsGroundCall()) {
                if(!_dgvTreeDetails.InStemMapEntryMode) {
                    // Entering the mode needs a current tree that is not read-only and whose
                    // MeasurementAnomaly is empty or a substring of "HN", such as "H" or "N".
                    // Leaving the mode has no such check.
                    if(CurrentTree == null || CurrentTree.IsReadOnly || (!CurrentTree.MeasurementAnomaly.IsNullOrEmpty() && "HN".Contains(CurrentTree.MeasurementAnomaly))) {
                        Msg.Bang("This tree's stem map is disabled.  Select a tree with available stem map to switch to Stem Map Mode.");
                        return true;
                    }
                }
                // The chained assignment flips the local flag and sets the grid's
                // InStemMapEntryMode to the same new value.
                _dgvTreeDetails.InStemMapEntryMode = _isEnabledStemMapEntry = !_isEnabledStemMapEntry;
                if(_isEnabledStemMapEntry) {
                    SetStemMapReadonlyFields();
                } else {
                    ResetStemMapReadonlyFields();
                }
                // Scrolls so the current column, which is Azimuth after entering the mode, is the
                // first one shown.
                _dgvTreeDetails.FirstDisplayedScrollingColumnIndex = _dgvTreeDetails.CurrentCell.ColumnIndex;
            }
            return true;
        }

        /// <summary>
        /// On sites that are not ground call, and only when the current row has a bound tree, opens
        /// the Sample Tree view for CurrentTree with this view's SiteVisitSequence and closes this
        /// form.
        /// </summary>
        protected override bool OnCtrlF5() {
            if(!_DataGlobal.SitePurpose.IsGroundCall()) {
                if(_dgvTreeDetails.CurrentRow != null && _dgvTreeDetails.CurrentRow.DataBoundItem != null) {
                    ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Sample Tree"),
                                                   "Sample Tree",
                                                   CurrentTree.Id,
                                                   typeof(TreeDetailVm),
                                                   Injector.IsParameter(SiteVisitSequence, "siteVisitSequence")));
                    Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Ctrl+G opens the jump-to-tree dialog for this grid.
        /// </summary>
        protected override bool OnCtrlG() {
            ShowJumpToTree(_dgvTreeDetails);
            return true;
        }

        /// <summary>
        /// Has two paths: leaving site-tree candidate selection, or leaving the screen.
        /// </summary>
        protected override bool OnEsc() {
            // Copies SelectingSiteTreeCandidates into both OnlyShowSiteTrees and proceed. When
            // candidates were being selected, the site-tree-only flag becomes true. Otherwise it
            // becomes false.
            bool proceed = _Global.OnlyShowSiteTrees = _Global.SelectingSiteTreeCandidates;
            if(proceed) {
                // Clears both site-tree flags on every tree in the global list, switches that list
                // back to plot trees and reopens the tree detail list.
                _Global.TreeDetails.ForEach(td => td.CanSetTopHeightTree = td.CanSetSiteTypeForTree = false);
                _Global.TreeListShowPlotTrees();
                ShowTreeDetailList();
            } else {
                proceed = Msg.YN("Are you sure you want to leave the screen?");
                if(proceed) {
                    // After confirmation, a read-only grid goes straight to the home view. An
                    // editable grid goes through base.OnEsc.
                    if(_dgvTreeDetails.ReadOnly) {
                        ViewManager.ShowHomeView();
                        Close();
                        _WaitCursor.Default();
                    } else {
                        base.OnEsc();
                    }
                }
            }
            // Once either path has gone ahead, the grid is disposed and the field is set to null.
            if(proceed) {
                _dgvTreeDetails.Dispose();
                _dgvTreeDetails = null;
            }
            return true;
        }

        /// <summary>
        /// F4, which is also used for the ShowComments command, only moves to the next section when
        /// the notes box has focus. Otherwise it does nothing but still reports the key as handled.
        /// </summary>
        protected override bool OnF4() {
            if(_tbNotes.Focused) {
                AdvanceToNextSection(false, null);
            }
            return true;
        }

        /// <summary>
        /// Opens the Tree Details view and closes this form, but only on sites that are not ground
        /// call and when the current row has a bound tree.
        /// </summary>
        protected override bool OnF5() {
            if(!_DataGlobal.SitePurpose.IsGroundCall()) {
                if(_dgvTreeDetails.CurrentRow != null && _dgvTreeDetails.CurrentRow.DataBoundItem != null) {
                    // If CurrentTree is null, the global tree detail is set to the last row that
                    // has a bound item before the view is chosen.
                    if(CurrentTree == null) {
                        // This assures that CurrentTree is not null the next time this view is shown; fixes what appeared to be uninitialized/null CurrentTree in thread F95EA18C-2862-4DAF-A028-B4498B147E68.
                        _Global.SetTreeDetail((TreeDetailVm)_dgvTreeDetails.Rows.Last(row => !ReferenceEquals(row.DataBoundItem, null)).DataBoundItem);
                    }
                    // Chooses the record the Tree Details view opens, in this order: the global
                    // log assessment, then tree damage, then loss indicator, then the current
                    // tree.
                    if(_Global.LogAssessment != null) {
                        ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details"),
                                             "Tree Details",
                                             _Global.LogAssessment.Id,
                                             typeof(LogAssessment)));
                    } else if(_Global.TreeDamage != null) {
                        ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details"),
                                             "Tree Details",
                                             _Global.TreeDamage.Id,
                                             typeof(TreeDamage)));
                    } else if(_Global.TreeLossIndicator != null) {
                        ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details"),
                                             "Tree Details",
                                             _Global.TreeLossIndicator.Id,
                                             typeof(TreeLossIndicatorVm)));
                    } else {
                        ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details"),
                                             "Tree Details",
                                             CurrentTree == null ? null : (Guid?)CurrentTree.Id,
                                             typeof(TreeDetailVm)));
                    }
                    Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Walks forward from the current row past rows that are read-only or whose
        /// MeasurementAnomaly is "D", then moves to the last section of the current column's
        /// section group. Does nothing in a read-only grid or in stem-map mode.
        /// </summary>
        protected override bool OnF6() {
            if(_dgvTreeDetails.ReadOnly || _isEnabledStemMapEntry) {
                return true;
            }
            if(_dgvTreeDetails.CurrentCell != null) {
                int rowIndex = _dgvTreeDetails.CurrentCell.RowIndex;
                var columnIndex = _dgvTreeDetails.CurrentCell.ColumnIndex;

                // The walk returns without moving if it reaches a row with no bound item or runs
                // past the last row. Example: row 2 is read-only, row 3 has "D" and row 4 is
                // editable; starting on row 2 the cursor ends on row 4.
                while(rowIndex < _dgvTreeDetails.Rows.Count) {
                    var row = _dgvTreeDetails.Rows[rowIndex];
                    var td = (TreeDetailVm)row.DataBoundItem;
                    if(td == null) {
                        return true;
                    }
                    if(td.IsReadOnly || td.MeasurementAnomaly == "D") {
                        rowIndex += 1;
                        if(rowIndex == _dgvTreeDetails.Rows.Count || _dgvTreeDetails.Rows[rowIndex].DataBoundItem == null) {
                            return true;
                        }
                        continue;
                    }
                    break;
                }

                _dgvTreeDetails.CurrentCell = _dgvTreeDetails[columnIndex, rowIndex];
            }
            int? sectionIndex = _dgvTreeDetails.CurrentCell == null ? -1 : _dgvTreeDetails.Metadata.Columns.First(c => c.Index == _dgvTreeDetails.CurrentCell.ColumnIndex).Section;
            // Uses LastSectionInGroup, where Alt+F6 uses FirstSectionInGroup. After the move, the
            // grid is scrolled so the current column is the first one shown.
            int gotoSectionNumber = Metadata.LastSectionInGroup(sectionIndex.Value);
            _dgvTreeDetails.AdvanceToNextSection(false, null, gotoSectionNumber);
            _dgvTreeDetails.FirstDisplayedScrollingColumnIndex = _dgvTreeDetails.CurrentCell.ColumnIndex;
            return true;
        }

        /// <summary>
        /// When the last tree has been removed, the notes box is unbound, emptied and disabled so
        /// it no longer shows or edits the removed tree.
        /// </summary>
        private void OnItemDeleted(object sender, RowEventArgs e) {
            if(!_dgvTreeDetails.Collection.Any()) {
                _tbNotes.UnBind();
                _tbNotes.Text = null;
                _tbNotes.Enabled = false;
            }
        }

        /// <summary>
        /// The order of the steps matters. Per-row enabled-state updates are suppressed, ReadOnly
        /// is set, and the base load runs before the column tweaks, event wiring, ground-call setup
        /// and PostOnLoad.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e) {
            // The flag is cleared further down only when the grid is editable and not in
            // site-tree-only mode. Otherwise it stays set for the life of the view.
            _dgvTreeDetails._SuppressSetRowCellEnabledState = true;
			PreOnLoad();

            // The grid is read-only only when showing site trees without selecting candidates. For
            // example, OnlyShowSiteTrees true with SelectingSiteTreeCandidates false gives a
            // read-only grid.
            ReadOnly = _Global.OnlyShowSiteTrees && !_Global.SelectingSiteTreeCandidates;

            base.OnLoad(sender, e);

            // Auxiliary tree plot measurements allow an empty DistanceTarget.
            if(PlotMeasurementType.Value.IsAuxiliaryTreePlotMeasurement()) {
                var col = _dgvTreeDetails.Columns.First(c => c.Name == "DistanceTarget") as CodeButtonColumn;
                col.SetNullable(true);
            }

            _dgvTreeDetails.ToolTip = _ToolTip;

            // The DistanceTarget column is shown only for variable-radius plot measurements.
            Metadata.DistanceTarget.IsVisible = PlotMeasurement.IsVariableRadius;

            // These handlers are attached after base.OnLoad, so rows entered while the base load
            // was running are not seen by OnRowEnter.
            _dgvTreeDetails.BindExternalControls += OnBindExternalControls;
            _dgvTreeDetails.ItemDeleted += OnItemDeleted;

            _dgvTreeDetails.RowEnter += OnRowEnter;

            SetupCommentsParent();

            // Ground-call sites load the ocular layers for the calibration call and compute the
            // location code. Only "I" and "C" are accepted; any other value posts a warning and
            // the code is still stamped on every loaded tree.
            if(_DataGlobal.SitePurpose.IsGroundCall()) {
                _dgvTreeDetails.OcularLayerVms = _DomainProcessor.OcularLayerVms(_Global.CalibrationCall);
                _locationCode = _DomainProcessor.GcSiCalcLocationCode();
                if(_locationCode != "I" && _locationCode != "C") {
                    // BeginInvoke queues the warning on the message loop, so it is shown after
                    // OnLoad finishes instead of in the middle of it.
                    BeginInvoke((Action)(() => Msg.Warn("Location in Header is not set.  Age calculations will be skipped!")));
                }
                TreeDetails.ForEach(t => t.LocationForAgeCalc = _locationCode);
            }

            // The button is made as tall as the notes box next to it.
            _btnNotes.Height = _tbNotes.Height;
            _btnNotes.Width = _btnNotes.Width - 5; // fix the width for some strange reason the screen width is calculated to 240 but the view is 235 So 5px missing.
            _btnNotes.Click += OnBtnNotesClick;

			PostOnLoad();

            if (!_Global.OnlyShowSiteTrees&&!_dgvTreeDetails.ReadOnly)
            {
                _dgvTreeDetails._SuppressSetRowCellEnabledState = false;
                // With suppression lifted, the enabled state is recomputed for every view row.
                _dgvTreeDetails.ViewRows.ForEach(row => _dgvTreeDetails.SetRowCellsEnabledState(row.Index));
            }
            
            _dgvTreeDetails.Invalidate();
            _dgvTreeDetails.Focus();
    }

        /// <summary>
        /// e.RowIndex is the row being entered. CurrentTree becomes its bound tree, or null for a
        /// row with no TreeDetailVm.
        /// </summary>
        private void OnRowEnter(object sender, Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs e) {
            int oldRowIndex = e.RowIndex;
            CurrentTree = _dgvTreeDetails.Rows[oldRowIndex].DataBoundItem as TreeDetailVm;

            // If the plot number is still unknown, it is taken from the entered tree's plot
            // measurement together with that tree's PlotId.
            if(!PlotNumber.HasValue && CurrentTree != null) {
                SYDAFEN.Common.Domain.Data.PlotMeasurement pm = _DomainProcessor.PlotMeasurement(CurrentTree.PlotMeasurementId);
                if(pm != null) {
                    PlotNumber = pm.PlotNumber;
                    PlotId = CurrentTree.PlotId;
                }
            }

            // Fallback: the plot number comes from the first loaded tree that has a plot
            // measurement, together with that tree's PlotId.
            if(!PlotNumber.HasValue) {
                SYDAFEN.Common.Domain.Data.PlotMeasurement plotMeasurement = null;
                // Stops looking up plot measurements once one is found, so only the first tree
                // with a plot measurement sets PlotNumber and PlotId.
                TreeDetails.ForEach(td => {
                    if(plotMeasurement == null) {
                        plotMeasurement = _DomainProcessor.PlotMeasurement(td.PlotMeasurementId);
                        if(plotMeasurement != null) {
                            if(!_Global.TreePlotNumber.HasValue || !PlotNumber.HasValue) {
                                PlotNumber = plotMeasurement.PlotNumber;
                                PlotId = td.PlotId;
                            }
                        }
                    }
                });
            }

            UpdateTreeCountText();
            // Tree comment sources are kept only for the current visit (as in BaseStation's tree list),
            // with one entry that is retargeted to whichever tree is current.
            if(oldRowIndex >= 0 && SiteVisitSequence == SiteVisitSequence.Current && _dgvTreeDetails.RowCount > 0) {
                if(CurrentTree != null) {
                    // There is at most one TreeDetailVm comment source, because a new one is added
                    // only when none exists. SingleOrDefault would throw if there were two.
                    CommentSource cs = CommentSources.SingleOrDefault(x => x.Commented is TreeDetailVm);
                    if(cs == null) {
                        // The description reads like " - Tree#: 12, Species: " followed by the
                        // species, and is rebuilt whenever the source is moved to another tree.
                        CommentSources.Add(new CommentSource(COMMENT_CURRENT_LABEL, COMMENT_F5_BUTTON_LABEL, CurrentTree, string.Concat(" - Tree#: ", CurrentTree.Number, ", Species: ", CurrentTree.Species), 0));
                    } else if(cs.Id != CurrentTree.Id) {
                        cs.Commented = CurrentTree;
                        cs.DataDescription = string.Concat(" - Tree#: ", CurrentTree.Number, ", Species: ", CurrentTree.Species);
                    }
                }
                // The notes button is refreshed only on the current visit when the grid has rows.
                RefreshNotesButton();
            }
        }

        /// <summary>
        /// A read-only grid counts as saved without calling the base save.
        /// </summary>
        protected override bool OnSave() {
            return _dgvTreeDetails.ReadOnly || base.OnSave();
        }

        /// <summary>
        /// Shows and enables the "..." button only when the notes text, measured in the notes box
        /// font, is wider than the box. For text with line breaks, MeasureString gives the widest
        /// line's width, so a note measuring 600 pixels in a 560-pixel box shows the button.
        /// </summary>
        private void RefreshNotesButton() {
            IntPtr hFont = _btnNotes.Font.ToHfont();
            IntPtr dc;
            try {
                // The width is measured on a device context taken from the button's window. If
                // GetDC is not available, the fallback measures on the button's own Graphics and
                // returns early.
                dc = Win32Api.GetDC(_btnNotes.Handle);
            } catch(EntryPointNotFoundException) {
                // Mono's user32 has no GetDC: the text is measured on the button's own Graphics.
                using(var g = _btnNotes.CreateGraphics()) {
                    _btnNotes.Visible = _btnNotes.Enabled = (g.MeasureString(_tbNotes.Text, _tbNotes.Font).Width > _tbNotes.Width);
                }
                return;
            }
            using(var graph = Graphics.FromHdc(dc)) {
                // The font is selected into the device context only while measuring, and the
                // previous font is put back before the context is released and the font handle
                // deleted.
                IntPtr oldHFont = Win32Api.SelectObject(dc, hFont);
                var size = graph.MeasureString(_tbNotes.Text, _tbNotes.Font);
                Win32Api.SelectObject(dc, oldHFont);

                _btnNotes.Visible = _btnNotes.Enabled = (size.Width > _tbNotes.Width);
            }
            Win32Api.ReleaseDC(_btnNotes.Handle, dc);
            Gdi32Api.DeleteObject(hFont);
        }

        /// <summary>
        /// Makes every column writable except those captured when stem-map mode was entered, then
        /// reapplies the per-row enabled state and recolors the rows. It needs
        /// SetStemMapReadonlyFields to have filled _stemMapReadOnlyList first.
        /// </summary>
        public void ResetStemMapReadonlyFields() {
            Log.Debug("Exiting Stem Map Mode.");
            _dgvTreeDetails.SetColumnReadonly(false, _dgvTreeDetails.Columns.Except(_stemMapReadOnlyList));
            _dgvTreeDetails.Rows.ForEach(row => _dgvTreeDetails.SetRowCellsEnabledState(row.Index));
            _dgvTreeDetails.MustColorRows = true;
            _dgvTreeDetails.Invalidate();
        }

        /// <summary>
        /// The base metadata is set first. The notes box and its label share the Comments metadata,
        /// and the grid gets the list-grid metadata.
        /// </summary>
        protected override void SetMetadata() {
            base.SetMetadata();
            var md = Metadata;
            _tbNotes.SetMetadata(md.Comments);
            _lblTreeNotes.SetMetadata(md.Comments);
            _dgvTreeDetails.SetMetadata(md.TreeDetailsListGrid);
        }

        /// <summary>
        /// Makes every writable column except Azimuth, Distance, SlopeDistance and Slope read-only,
        /// and moves the cursor to the Azimuth cell of the current row.
        /// </summary>
        public void SetStemMapReadonlyFields() {
            Log.Debug("Entering Stem Map Mode.");
            if(_stemMapReadOnlyList == null) {
                // The snapshot is taken only on the first entry, before any columns are locked, so
                // it holds just the columns that were read-only to begin with.
                _stemMapReadOnlyList = _dgvTreeDetails.GetReadonlyColumns().ToList();
            }

            var allColumnsExceptDirectionDistanceSlopes = _dgvTreeDetails.Columns.Cast<DataGridViewColumn>().Where(col => !col.ReadOnly
                                                     && col.DataPropertyName != "Azimuth"
                                                     && col.DataPropertyName != "Distance"
                                                     && col.DataPropertyName != "SlopeDistance"
                                                     && col.DataPropertyName != "Slope").ToList();

            // If there are no writable columns left to lock, nothing changes and the cursor stays
            // where it is.
            if(allColumnsExceptDirectionDistanceSlopes.Any()) {
                if(_dgvTreeDetails.CurrentCell.OwningColumn.DataPropertyName != "Azimuth") {
                    _dgvTreeDetails.CurrentCell = _dgvTreeDetails["Azimuth", _dgvTreeDetails.CurrentRow.Index];
                }
                _dgvTreeDetails.SetColumnReadonly(true, allColumnsExceptDirectionDistanceSlopes);
                _dgvTreeDetails.MustColorRows = true;
                _dgvTreeDetails.Invalidate();
            }
        }

        /// <summary>
        /// A new status is built here and passed to the base, and on CMI-lite sites it marks F6 as
        /// unavailable. The actions the base leaves unhandled are dispatched below.
        /// </summary>
        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status ) {
            var visitCommandStatus = new CommandFormStatus();
            if(_DataGlobal.SitePurpose.Value.IsCmiLite()) {
                visitCommandStatus.AddStatus("F6", false);
            }

            bool handled1;
            var rsp =  base.ShowCommandForm(out handled1, visitCommandStatus);
            if(!handled1) {
                // Records this form's type as the current view before running the chosen action.
                _Global.CurrentView = GetType();

                switch(rsp) {
                    case CommandAction.InsertTree:
                        // The InsertTree command always inserts at the current row's index. It
                        // does not shift down a row on non-establishment visits the way the
                        // InsertTree key does.
                        var cindex = _dgvTreeDetails.CurrentCell.ColumnIndex;
                        var rindex = _dgvTreeDetails.CurrentRow.Index;
                        InsertNewTree(cindex, rindex);
                        handled1 = true;
                        break;
                    case CommandAction.DeleteTree:
                        // The same end-row guard and CanDeleteRow check as DeleteTree.
                        if(handled1 = _dgvTreeDetails.Collection.Any() && _dgvTreeDetails.CurrentRow.Index < _dgvTreeDetails.Rows.Count - 1 && _dgvTreeDetails.CanDeleteRow(_dgvTreeDetails.CurrentRow.Index)) {
                            InnerDeleteTree();
                        }
                        break;
                    case CommandAction.ShowLeadingSpecies:
                        // The current tree is written back to the paged store before the
                        // leading-species dialog opens. The dialog is read-only when the grid is.
                        _DomainProcessor.UpdatePagedTree(CurrentTree);
                        var dlg = Show<DlgLeadingSpecies>(
                            Injector.IsParameter(_dgvTreeDetails.ReadOnly, "isReadOnly"));
                        if(dlg.DialogResult == DialogResult.OK) {
                            // On OK, the chosen tree becomes current and the Sample Tree view is
                            // opened through OnCtrlF5. This is queued with BeginInvoke so it runs
                            // after the command form has returned.
                            BeginInvoke((Action)(() => {
                                CurrentTree = dlg.SelectedTree;
                                OnCtrlF5();
                            }));
                        }
                        handled1 = true;
                        break;
                    case CommandAction.ShowInOut:
                        var inOutDlg = Show<InOutCalcDlg>();
                        // The in/out calculation dialog is disposed as soon as Show returns.
                        inOutDlg.Dispose();
                        handled1 = true;
                        break;
                    case CommandAction.MissedReMeasureTrees:
                        // A null message means there are no missed re-measure trees. Otherwise,
                        // after confirmation, the code notes whether the tree number was already
                        // loaded, pages to it, and looks the tree up first in this view's list and
                        // then in the global list before jumping.
                        BeginInvoke((Action)(() => {
                            int? misseReMeasureTreeNumber;
                            string message = _DomainProcessor.MissedReMeasureTreeInfo(PlotMeasurement, out misseReMeasureTreeNumber);
                            if(message == null) {
                                Msg.Info("There are no missed re-measure trees in this plot.");
                            } else {
                                if(Msg.YN(message)) {
                                    _WaitCursor.Wait();
                                    bool destinationTreeWasNotLoaded = !_DomainProcessor.TreeNumberIsLoaded(misseReMeasureTreeNumber);
                                    var treeId = _DomainProcessor.GotoPageForTreeNumber(misseReMeasureTreeNumber);
                                    var td = TreeDetails.SingleOrDefault(t => t.TreeId == treeId
                                                                              && t.SiteVisitId == _DataGlobal.SiteVisitId)  ?? _Global.TreeDetails.SingleOrDefault(t => t.TreeId == treeId
                                                                                  && t.SiteVisitId == _DataGlobal.SiteVisitId);
                                    if(td != null) {
                                        _Global.SetTreeDetail(td);
                                        JumpWithPaging(_dgvTreeDetails, destinationTreeWasNotLoaded, misseReMeasureTreeNumber.Value);
                                    }
                                    _WaitCursor.Default();
                                }
                            }
                        }));
                        handled1 = true;
                        break;
                    // The remaining actions reuse the function-key handlers. TreesPerAcre and
                    // TreeDescription both go to OnF11.
                    case CommandAction.ShowForestland:
                        handled1 = OnF2();
                        break;
                    case CommandAction.ShowHelp:
                        handled1 = OnF3();
                        break;
                    case CommandAction.ShowComments:
                        handled1 = OnF4();
                        break;
                    case CommandAction.ShowDetails:
                        handled1 = OnF5();
                        break;
                    case CommandAction.ShowPlot:
                        handled1 = OnF6();
                        break;
                    case CommandAction.TreesPerAcre:
                        handled1 = OnF11();
                        break;
                        case CommandAction.TreeDescription:
                        handled1 = OnF11();
                        break;
                        }
            }

            // The out parameter is set only after the dispatch, so the caller sees whether the
            // base or this form handled the action.
            handled = handled1;
            return rsp;
        }

        #endregion
    }
}
