/*
 * Shows the walk-through rows (azimuth and IpcToBoundaryDistance) of one site visit, either the
 * current or the previous one, in an editable grid. The rows come from a self-tracking collection
 * that _Global holds for the sequence being shown. OnLoad binds that collection to the grid, and
 * OnValidate and OnSave hand the work to _Global. Enter starts editing on the Bearing and Distance
 * columns, and Esc leaves the form. While the previous visit is shown, F5 copies the selected row
 * into the current visit's collection unless a row with the same values is already there.
 */
namespace SYDAFEN.Mobile.UI.Forms.Site
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Grid.Site;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.View.Core;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.UI.Controller.Core;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Labels;
    using SYDAFEN.Common.UI.View;
    using SYDAFEN.Common.Utility.Numerics;
    using SYDAFEN.Common.Utility.Tracking;
    using SYDAFEN.Common.ViewModel.Model.Site;
    using SYDAFEN.Mobile.Grid.Columns;
    using SYDAFEN.Mobile.UI.Forms.Core;

    public class FormWalkThruList : CommandedToggleForm
    {
        #region FIELDS

        /// <summary>
        /// Bound to the walk-through collection in OnLoad; SetMetadata configures its columns from
        /// the view metadata.
        /// </summary>
        private SYDAFEN.Common.Grid.Site.WalkThruVmGrid _dgvWalkThruVmDetails;
        private IContainer components;
        private BaseLabel _lblAddDelete;
        private BaseLabel _lblToggleStatus;
        private ToolTipLabel _lblTooltip;
        /// <summary>
        /// Set from _Global in OnLoad and stamped onto rows created by _btnAdd_Click, so it only
        /// holds a visit id after load.
        /// </summary>
        private Guid _siteVisitId;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Builds the controls at once; the injecting constructor below defers that to Initialize.
        /// </summary>
        public FormWalkThruList()
        {
            this.InitializeComponent();
        }

        public FormWalkThruList(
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
            ICommandControllerProvider commandControllerProvider,
            IViewMappingProvider viewMappingProvider,
            ViewInfo viewInfo,
            Common.Domain.Data.ValidationResult validationResult,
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
        }

        #endregion

        #region PROPERTIES

        public override IEnumerable<Guid> InstanceIds
        {
            // ToList takes a snapshot of the ids at the moment of the call, so later additions to
            // the collection are not reflected in it.
            get { return this.WalkThruVms.Select(vm => vm.Id).ToList(); }
        }

        protected override bool IsDirty
        {
            // The null check lets a form with no collection for its sequence report clean;
            // otherwise the collection's own MustSave flag decides.
            get { return this.WalkThruVms != null && this.WalkThruVms.MustSave; }
        }

        public override string View
        {
            get { return "Walk Thru List"; }
        }

        private IIdSelfTrackingCollection<WalkThruVm> WalkThruVms
        {
            // Looked up again on every access for the sequence currently shown, so a toggle
            // between current and previous changes which collection every member sees.
            get { return _Global.WalkThruVms(this.SiteVisitSequence); }
        }

        #endregion

        #region METHODS

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void Initialize()
        {
            this.InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Returns false when there is no current cell or the column is not Bearing or Distance,
        /// leaving Enter to other handling; BeginEdit(false) opens the editor without selecting the
        /// cell's text.
        /// </summary>
        protected override bool OnEnterKey()
        {
            bool enterHandled = false;
            if (this._dgvWalkThruVmDetails.CurrentCell == null)
            {
                return enterHandled;
            }
            var column = this._dgvWalkThruVmDetails.Columns[this._dgvWalkThruVmDetails.CurrentCell.ColumnIndex];

            if (column.Name == "Bearing" || column.Name == "Distance")
            {
                this._dgvWalkThruVmDetails.BeginEdit(false);
                enterHandled = true;
            }

            return enterHandled;
        }

        /// <summary>
        /// The base handling runs before navigation; the key is reported as handled whatever the
        /// result.
        /// </summary>
        protected override bool OnEsc()
        {
            base.OnEsc();
            this.ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        protected override bool OnF5()
        {
            base.OnF5();

            // Copying is offered only while the previous visit is shown. On the current visit F5
            // does nothing beyond the base handling, but still reports the key as handled.
            if (this.SiteVisitSequence == SiteVisitSequence.Previous)
            {
                // The CurrentCell check comes first so CurrentRow is read only when a row is
                // selected.
                if (this._dgvWalkThruVmDetails.CurrentCell != null && this._dgvWalkThruVmDetails.CurrentRow.DataBoundItem != null)
                {
                    var wts = _Global.WalkThruVms(SiteVisitSequence.Current);
                    var walkThrough = (WalkThruVm)this._dgvWalkThruVmDetails.CurrentRow.DataBoundItem;

                    // Distance is compared with a floating-point tolerance but azimuth exactly;
                    // e.g. a previous row Az 90 Dist 12.5 against a current row Az 90 Dist 12.5
                    // gives the warning and nothing is added.
                    if (wts.Any(wt => wt.IpcToBoundaryDistance.FloatingPointEqual(walkThrough.IpcToBoundaryDistance)
                        && wt.Azimuth == walkThrough.Azimuth))
                    {
                        _ToolTip.Set(string.Format("Az:{0} Dist:{1} Already Exists.", walkThrough.Azimuth, walkThrough.IpcToBoundaryDistance), ErrorType.Warning);
                    }
                    else
                    {
                        // A copy of the row is added, so the previous visit's row stays as it is.
                        // A new Id keeps it from colliding with the row's identity, and IsNew
                        // marks it for insertion when saved.
                        walkThrough = new WalkThruVm { Azimuth = walkThrough.Azimuth, IpcToBoundaryDistance = walkThrough.IpcToBoundaryDistance };
                        walkThrough.Id = Guid.NewGuid();
                        // The copy belongs to the visit in _Global, not to the previous visit the
                        // row came from.
                        walkThrough.SiteVisitId = _Global.SiteVisitId.Value;
                        walkThrough.IsNew = true;
                        wts.Add(walkThrough);

                        _ToolTip.Set(string.Format("Az: {0} Dist: {1} Copied.", walkThrough.Azimuth, walkThrough.IpcToBoundaryDistance));
                    }
                }
            }

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            this.PreOnLoad();
            base.OnLoad(sender, e);

            // The visit id is the id that rows created through the add handler receive.
            _siteVisitId = this._Global.SiteVisitId.Value;

            // With no collection from _Global, an empty one is bound so the grid still works; this
            // code does not store it in _Global.
            this._dgvWalkThruVmDetails.BindSource(this.WalkThruVms != null
                ? (IdSelfTrackingCollection<WalkThruVm>)this.WalkThruVms
                : new IdSelfTrackingCollection<WalkThruVm>());
            string toggleStatus = string.Empty;

            // The toggle hint is shown only when no single instance is opened and the current
            // visit is not an establishment; any sequence other than Previous is labelled Current.
            if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment)
            {
                toggleStatus = "F10-Toggle : " + (this.SiteVisitSequence != SiteVisitSequence.Previous ? "Current" : "Previous");
            }

            this._lblToggleStatus.Text = toggleStatus;
            // Hides the add/delete hint even though the designer code makes it visible.
            this._lblAddDelete.Visible = false;
            this.PostOnLoad();
        }

        protected override bool OnSave()
        {
            // The result of _Global's save is returned unchanged; OnValidate below works the same
            // way with its own check.
            bool valid = _Global.SaveWalkThruVms();

            return valid;
        }

        protected override bool OnValidate()
        {
            bool valid = _Global.ValidateWalkThruVms();

            return valid;
        }

        public void SaveCurrentCell()
        {
            // Despite its name, maxRowIndex is just the current row; moving the current cell to
            // column 2 of that row ends any edit in another column. CurrentCell must not be null
            // here.
            int maxRowIndex = this._dgvWalkThruVmDetails.CurrentCell.RowIndex;
            this._dgvWalkThruVmDetails.CurrentCell = this._dgvWalkThruVmDetails[2, maxRowIndex];
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast requires the metadata for this view to be the walk-through list type.
            var viewMetadata = (SYDAFEN.Common.Processor.View.Metadata.View.Site.WalkThruVmListViewMetadata)this._Metadata;
            this._dgvWalkThruVmDetails.SetMetadata(viewMetadata.WalkThruDetailsGrid);
        }

        #endregion

        #region FORM GENERATED CODE

        /// <summary>
        /// Lays out a 640x480 borderless form: tooltip band on top, grid beneath it, and the
        /// add/delete and toggle labels along the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this._dgvWalkThruVmDetails = new WalkThruVmGrid();
            this._lblTooltip = new ToolTipLabel();
            this._lblToggleStatus = new SYDAFEN.Common.UI.Labels.BaseLabel();
            this._lblAddDelete = new SYDAFEN.Common.UI.Labels.BaseLabel();
            this.SuspendLayout();
            // 
            // _dgvWalkThruVmDetails
            // 
            this._dgvWalkThruVmDetails.Location = new System.Drawing.Point(2, 35);
            this._dgvWalkThruVmDetails.Name = "_dgvWalkThruVmDetails";
            this._dgvWalkThruVmDetails.RowHeadersVisible = false;
            this._dgvWalkThruVmDetails.Size = new System.Drawing.Size(634, 400);
            this._dgvWalkThruVmDetails.TabIndex = 1;
            // 
            // _lblTooltip
            // 
            this._lblTooltip.BackColor = System.Drawing.Color.Black;
            this._lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this._lblTooltip.ForeColor = System.Drawing.Color.White;
            this._lblTooltip.Location = new System.Drawing.Point(0, 0);
            this._lblTooltip.Name = "_lblTooltip";
            this._lblTooltip.Size = new System.Drawing.Size(640, 34);
            // 
            // _lblAddDelete
            // 
            this._lblAddDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblAddDelete.Location = new System.Drawing.Point(2, 440);
            this._lblAddDelete.Name = "_lblAddDelete";
            this._lblAddDelete.Size = new System.Drawing.Size(200, 34);
            this._lblAddDelete.Text = "F2=Add  F3=Delete";
            this._lblAddDelete.ForeColor = System.Drawing.Color.Black;
            this._lblAddDelete.Visible = true;
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblToggleStatus.Location = new System.Drawing.Point(300, 440);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(300, 34);
            this._lblToggleStatus.Text = "Toggle Status : Current";
            this._lblToggleStatus.ForeColor = System.Drawing.Color.Black;
            this._lblToggleStatus.Visible = true;
            // 
            // CtrlWalkThruList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._dgvWalkThruVmDetails);
            this.Controls.Add(this._lblTooltip);
            this.Controls.Add(this._lblAddDelete);
            this.Controls.Add(this._lblToggleStatus);
            this.Name = "CtrlWalkThruList";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a blank row tied to the visit recorded in OnLoad, then repaints the grid so the row
        /// appears.
        /// </summary>
        private void _btnAdd_Click(object sender, EventArgs e)
        {
            WalkThruVm vm = new WalkThruVm { SiteVisitId = this._siteVisitId };
            this._dgvWalkThruVmDetails.Add(vm);
            this._dgvWalkThruVmDetails.Invalidate();
        }

        #endregion
    }
}
