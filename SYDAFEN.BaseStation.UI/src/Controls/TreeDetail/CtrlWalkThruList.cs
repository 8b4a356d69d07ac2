/*
 * Shows and edits the walk-through rows of one site visit sequence, chosen at construction and
 * handed to the base. The rows live in a list kept in the shared global state. OnLoad captures the
 * current site visit id, binds the grid to that list, attaches the button handlers and sets the
 * toggle hint. F2 and F3 click the Add and Delete buttons, and Enter starts editing in the Bearing
 * and Distance columns. InstanceIds reads the same global list, and SetMetadata gives each child
 * control its part of the view metadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.ViewModel;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.Processor.View.Metadata.View;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.UI.Controls.TreeDetail
{
    /// <summary>
    /// Grid of walk-through bearings and distances for one site visit sequence. F2 adds a row, F3
    /// deletes the current row, and F5 copies the previous visit's current row into the current
    /// visit's list.
    /// </summary>
    public class CtrlWalkThruList : ToggleControl
    {
        #region Fields

        /// <summary>
        /// Set to true and never changed in this class, so F2 and F3 always click their buttons.
        /// </summary>
        private readonly bool _buttonsEnabled = true;
        /// <summary>
        /// Copied from the global site visit id in OnLoad and stamped on every row the Add button
        /// creates.
        /// </summary>
        private Guid _siteVisitId;

        public MetadataButton _btnAdd;
        public MetadataButton _btnDelete;
        private readonly System.ComponentModel.IContainer components = null;
        private WalkThruVmGrid _dgvWalkThruVmDetails;
        private MetadataLabel _lblEscape;
        private MetadataLabel _lblToggleStatus;
        private MetadataLabel metadataLabel1;
        private MetadataLabel metadataLabel2;

        #endregion Fields

        #region Constructors

        public CtrlWalkThruList()
        {
            // Runs base.Initialize first and then builds the child controls, as the override below
            // does.
            Initialize();
        }

        /// <summary>
        /// The sequence passed to the base picks which global list WalkThruVms and InstanceIds
        /// read.
        /// </summary>
        public CtrlWalkThruList(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
            IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, 
            IActiveView activeView, IViewMappingProvider viewMappingProvider, IUndo undo, SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView,undo,viewMappingProvider,siteVisitSequence)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The ids come from the global list, not from the grid, so rows added to the grid's
        /// unstored empty collection are not reported.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                var instanceIds = new List<Guid>();
                // With no list for this sequence, the result is an empty list rather than null.
                if (WalkThruVms != null)
                {
                    foreach (var walkThruVm in WalkThruVms)
                    {
                        instanceIds.Add(walkThruVm.Id);
                    }
                }
                return instanceIds;
            }
        }

        public override string View
        {
            get { return "Walk Thru List"; }
        }

        /// <summary>
        /// Looked up in the global state on every access, so a replaced list is seen at once.
        /// </summary>
        private IIdSelfTrackingCollection<WalkThruVm> WalkThruVms
        {
            get { return _Global.WalkThruVms(SiteVisitSequence); }
        }
        #endregion Properties

        #region Event Handlers

        private void _btnAdd_Click(object sender, EventArgs e)
        {
            // Only SiteVisitId is set here. Unlike an F5 copy, the row gets no explicit Id or
            // IsNew flag.
            var walkThruVM = new WalkThruVm { SiteVisitId = _siteVisitId };
            _dgvWalkThruVmDetails.Add(walkThruVM);
            // Invalidate forces the grid to repaint so the new row shows at once.
            _dgvWalkThruVmDetails.Invalidate();
        }
        #region Grids

        private void _btnDelete_Click(object sender, EventArgs e)
       {
            // Nothing is selected, so there is nothing to delete.
            if (_dgvWalkThruVmDetails.CurrentRow == null)
            {
                return;
            }
            int selectedIndex = _dgvWalkThruVmDetails.CurrentRow.Index;
            // Both checks must hold: the bound collection has rows, and the selected index is
            // still inside the grid's row count.
            if (_dgvWalkThruVmDetails.Collection.Any() && (selectedIndex <= (_dgvWalkThruVmDetails.Rows.Count - 1)))
            {
                // Bearing and distance are read by column position, cells 0 and 1, not by column
                // name.
                string bearing = _dgvWalkThruVmDetails.CurrentRow.Cells[0].Value.ToString();
                var distanceValue = _dgvWalkThruVmDetails.CurrentRow.Cells[1].Value;
                // Formats the distance with two decimals for the prompt, e.g. 11.5 is shown as
                // "11.50".
                var distance = $"{distanceValue:F2}";
                if (MessageBox.Show($"Do you want to delete the current row (Bearing={bearing}, Distance={distance})?",
                                     @"Delete Current Walk Through?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The index is read again after the dialog closes, so the row removed is the
                    // one current at that moment.
                    int currentRowIndex = _dgvWalkThruVmDetails.CurrentRow.Index;
                    // The grid removes the row by its index, not by the bound item.
                    _dgvWalkThruVmDetails.Remove(currentRowIndex);
                    _dgvWalkThruVmDetails.Invalidate();
                }
            }
        }
        #endregion Grids
        #endregion Event Handlers

        #region Methods

        #region Control

        protected override void Initialize()
        {
            base.Initialize();
            // Here the base is initialized before the child controls are created, the opposite
            // order from CtrlTreeNotes.
            InitializeComponent();
        }

        /// <summary>
        /// The return value tells the caller whether Enter was consumed. False lets the key go on
        /// to other handling.
        /// </summary>
        protected override bool OnEnterKey()
        {
            bool eventHandled = false;
            if (_dgvWalkThruVmDetails.CurrentCell == null)
            {
                return eventHandled;
            }
            DataGridViewColumn column = _dgvWalkThruVmDetails.Columns[_dgvWalkThruVmDetails.CurrentCell.ColumnIndex];
            // Only the Bearing and Distance columns start editing on Enter; for any other column
            // the key is reported as unhandled.
            if ((column.Name == "Bearing") || (column.Name == "Distance"))
            {
                // Passing false starts editing without selecting all the text in the cell.
                _dgvWalkThruVmDetails.BeginEdit(false);
                eventHandled = true;
            }
            return eventHandled;
        }

        protected override bool OnF2()
        {
            if (_buttonsEnabled)
            {
                _btnAdd.PerformClick();
            }

            // The key is reported as handled even when the buttons are disabled, so it is never
            // passed on.
            return true;
        }

        protected override bool OnF3()
        {
            if (_buttonsEnabled)
            {
                _btnDelete.PerformClick();
            }

            // Like OnF2, F3 is reported as handled whatever the button state.
            return true;
        }

        protected override bool OnF5()
        {
            // The base F5 handling runs first, whatever the sequence or selection.
            base.OnF5();
            // Copying only runs from the previous visit, and only when a bound row is selected.
            if ((SiteVisitSequence == SiteVisitSequence.Previous) && (_dgvWalkThruVmDetails.CurrentCell != null) && (_dgvWalkThruVmDetails.CurrentRow.DataBoundItem != null))
            {
                // The target is always the current visit's list, whichever sequence this control
                // shows.
                var walkThrus = _Global.WalkThruVms(SiteVisitSequence.Current);
                // For example, a previous row with azimuth 45 and distance 11.5, checked against a
                // current list holding only azimuth 90 and distance 11.5, matches nothing and is
                // copied.
                var walkThrough = (WalkThruVm)_dgvWalkThruVmDetails.CurrentRow.DataBoundItem;
                // Distances are compared with a floating-point tolerance and azimuths exactly; a
                // matching pair means the row is already in the current list and nothing is
                // copied.
                if (walkThrus.Any(wt => wt.IpcToBoundaryDistance.FloatingPointEqual(walkThrough.IpcToBoundaryDistance)
                && wt.Azimuth == walkThrough.Azimuth))
                {
                    _ToolTip.Set($"Az:{walkThrough.Azimuth} Dist:{walkThrough.IpcToBoundaryDistance} Already Exists.", ErrorType.Warning);
                }
                else
                {
                    // A copy of the row is given a new Id and the current site visit and flagged
                    // as new before it is added, so the previous visit's row stays as it is.
                    walkThrough = new WalkThruVm { Azimuth = walkThrough.Azimuth, IpcToBoundaryDistance = walkThrough.IpcToBoundaryDistance };
                    // A fresh Id keeps the copy apart from the previous visit's row, which keeps
                    // its own Id.
                    walkThrough.Id = Guid.NewGuid();
                    // Unlike the Add button, the copy takes the site visit id from the global
                    // state at this moment, not the value captured in OnLoad.
                    walkThrough.SiteVisitId = _Global.SiteVisitId.Value;
                    walkThrough.IsNew = true;
                    walkThrus.Add(walkThrough);
                    // This message is set without an error type, unlike the duplicate warning.
                    _ToolTip.Set($"Az: {walkThrough.Azimuth} Dist: {walkThrough.IpcToBoundaryDistance} Copied.");
                }
            }
            // F5 is always reported as handled, even when nothing was copied.
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad runs before the base load, and PostOnLoad runs last, after the grid is
            // bound and the label is set.
            PreOnLoad();
            base.OnLoad(sender, e);
            // The cast throws if SiteVisitId has no value.
            _siteVisitId = (Guid)_Global.SiteVisitId;
            // The grid's own load step runs before it receives its data source.
            _dgvWalkThruVmDetails.OnLoad();
            // When there is no list, the grid gets an empty collection that is not stored in the
            // global state, so added rows stay only in that grid. Otherwise the cast assumes the
            // global list is an IdSelfTrackingCollection.
            _dgvWalkThruVmDetails.BindSource(WalkThruVms == null ? new IdSelfTrackingCollection<WalkThruVm>() : (IdSelfTrackingCollection<WalkThruVm>)WalkThruVms);
            // The click handlers are attached here, so each further OnLoad call attaches them
            // again.
            _btnAdd.Click += _btnAdd_Click;
            _btnDelete.Click += _btnDelete_Click;
            // An empty string is the default, so the label is blanked whenever the condition below
            // fails.
            var toggleStatus = string.Empty;
            // The toggle hint is shown only without an instance id and outside a current-visit
            // establishment; otherwise the label is cleared.
            if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment)
            {
                // Any sequence other than Previous shows Current. For example, the Current
                // sequence gives "F10-Toggle : Current".
                toggleStatus = $"F10-Toggle : {(SiteVisitSequence != SiteVisitSequence.Previous ? "Current" : "Previous")}";
            }

            _lblToggleStatus.Text = toggleStatus;
            PostOnLoad();
        }
        #endregion Control

        #region Super Class Override

        protected override void SetMetadata()
        {
            // The base metadata is set first, so _Metadata holds this view's metadata before it is
            // cast.
            base.SetMetadata();
            // Assumes the metadata supplied for this view is WalkThruVmListViewMetadata; any other
            // type throws InvalidCastException.
            var viewMetadata = (WalkThruVmListViewMetadata)_Metadata;
            // Each child control receives its own entry from the view metadata, matched by
            // property.
            _btnAdd.SetMetadata(viewMetadata.BtnAdd);
            _btnDelete.SetMetadata(viewMetadata.BtnDelete);
            _lblEscape.SetMetadata(viewMetadata.LblEscape);
            _dgvWalkThruVmDetails.SetMetadata(viewMetadata.WalkThruDetailsGrid);
        }
        #endregion Super Class Override

        #region Designer

        /// <summary>
        /// Disposes the designer container when disposing explicitly, then lets the base release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended, and the grid is wrapped in BeginInit and EndInit, so its property
        /// settings apply as one batch before layout resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblEscape = new MetadataLabel();
            this._btnDelete = new MetadataButton();
            this._btnAdd = new MetadataButton();
            this._dgvWalkThruVmDetails = new WalkThruVmGrid();
            this._lblToggleStatus = new MetadataLabel();
            this.metadataLabel1 = new MetadataLabel();
            this.metadataLabel2 = new MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvWalkThruVmDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblEscape
            // 
            this._lblEscape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblEscape.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this._lblEscape.Location = new System.Drawing.Point(177, 367);
            this._lblEscape.Name = "_lblEscape";
            this._lblEscape.Size = new System.Drawing.Size(149, 20);
            this._lblEscape.TabIndex = 3;
            this._lblEscape.Text = "Press ESC to exit.";
            this._lblEscape.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnDelete
            // 
            this._btnDelete.AllowFocus = true;
            this._btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDelete.Location = new System.Drawing.Point(84, 362);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(75, 30);
            this._btnDelete.TabIndex = 2;
            this._btnDelete.Tag = "cmiresidualflag";
            this._btnDelete.Text = "F3=Delete";
            this._btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnAdd
            // 
            this._btnAdd.AllowFocus = true;
            this._btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnAdd.Location = new System.Drawing.Point(3, 362);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(75, 30);
            this._btnAdd.TabIndex = 1;
            this._btnAdd.Tag = "cmiresidualflag";
            this._btnAdd.Text = "F2=Add";
            this._btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _dgvWalkThruVmDetails
            // 
            this._dgvWalkThruVmDetails.AllowFocus = false;
            this._dgvWalkThruVmDetails.AllowUserToResizeColumns = false;
            this._dgvWalkThruVmDetails.AllowUserToResizeRows = false;
            this._dgvWalkThruVmDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvWalkThruVmDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this._dgvWalkThruVmDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvWalkThruVmDetails.CodeContextMenuShowing = false;
            this._dgvWalkThruVmDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvWalkThruVmDetails.CurrentSection = null;
            this._dgvWalkThruVmDetails.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvWalkThruVmDetails.Location = new System.Drawing.Point(1, 33);
            this._dgvWalkThruVmDetails.MaxRows = int.MaxValue;
            this._dgvWalkThruVmDetails.Name = "_dgvWalkThruVmDetails";
            this._dgvWalkThruVmDetails.Size = new System.Drawing.Size(581, 321);
            this._dgvWalkThruVmDetails.TabIndex = 0;
            this._dgvWalkThruVmDetails.Undoing = false;
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblToggleStatus.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this._lblToggleStatus.Location = new System.Drawing.Point(326, 367);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(255, 20);
            this._lblToggleStatus.TabIndex = 4;
            this._lblToggleStatus.Text = "Toggle Status";
            this._lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // metadataLabel1
            // 
            this.metadataLabel1.AutoSize = true;
            this.metadataLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.metadataLabel1.Location = new System.Drawing.Point(206, 13);
            this.metadataLabel1.Name = "metadataLabel1";
            this.metadataLabel1.Size = new System.Drawing.Size(270, 20);
            this.metadataLabel1.TabIndex = 5;
            this.metadataLabel1.Text = "                WalkthroughTree                   ";
            this.metadataLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metadataLabel2
            // 
            this.metadataLabel2.AutoSize = true;
            this.metadataLabel2.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.metadataLabel2.Location = new System.Drawing.Point(416, 13);
            this.metadataLabel2.Name = "metadataLabel2";
            this.metadataLabel2.Size = new System.Drawing.Size(203, 20);
            this.metadataLabel2.TabIndex = 6;
            this.metadataLabel2.Text = "                 11.28 m                 ";
            this.metadataLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CtrlWalkThruList
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.metadataLabel2);
            this.Controls.Add(this.metadataLabel1);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._lblEscape);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._dgvWalkThruVmDetails);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "CtrlWalkThruList";
            this.Size = new System.Drawing.Size(584, 456);
            ((System.ComponentModel.ISupportInitialize)(this._dgvWalkThruVmDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer

        #endregion Methods
    }
}
