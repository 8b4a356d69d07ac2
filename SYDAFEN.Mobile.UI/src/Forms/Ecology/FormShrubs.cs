/*
 * Shows and edits a shrub plot measurement for one site visit: a status combo box and a tally
 * grid, both bound to a measurement fetched from the global data for this form's visit sequence.
 * On load the grid gets the measurement, both controls are bound, the status change handler is
 * attached, and the grid's enabled state is set from the bound status. The grid is enabled only
 * while the status reads "Collected", and each status change reapplies that rule. Save and
 * validate hand off to the global data by measurement type alone. Dirty tracking and instance ids
 * read the same cached measurement, while comments cover both the current and the previous visit.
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
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Mobile.UI.Forms.Core;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    /// <summary>
    /// Adds only the shrub-specific binding, enable rule and metadata wiring to ToggleForm; data
    /// access goes through the base form's global services.
    /// </summary>
    public class FormShrubs : ToggleForm
    {
        /// <summary>
        /// Backing store for the PlotMeasurement property; it stays null until a lookup returns a
        /// measurement.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        private IContainer components;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbDataPresence;
        private SYDAFEN.Common.Grid.Ecology.ShrubsGrid _dgvShrubTallies;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDataPresence;

        #region Constructors...

        /// <summary>
        /// Builds the controls at once; the other constructor leaves that to the Initialize
        /// override.
        /// </summary>
        public FormShrubs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands every argument unchanged to the base constructor and stores nothing in this class.
        /// </summary>
        public FormShrubs(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
            IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, 
            IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? siteVisitSequence)
           : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, 
            activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
        }

        #endregion

        #region Properties...

        public override bool CanShowComments
        {
            get { return true; }
        }

        public override List<CommentSource> CommentSources
        {
            get
            {
                List<CommentSource> commentSources = new List<CommentSource>();
                // Both the primary and the secondary visit's shrub measurements are passed, so
                // comments for either sequence can be reached from this screen.
                commentSources.Add(new CommentSource(
                    _Metadata.Label, 
                    _Metadata.Label,
                    _Global.PlotMeasurement(PlotMeasurementType.SHRUBT, SiteVisitSequence.Current),
                    _Global.PlotMeasurement(PlotMeasurementType.SHRUBT, SiteVisitSequence.Previous),
                    string.Empty,
                    0,
                    SiteVisitSequence));
        
                return commentSources;
            }
        }

        public override string CommentsTitleText
        {
            get { return "Shrub Plot Comments"; }
        }

        private bool GridCanCollect
        {
            // Compares the displayed text, not a code value, so only an entry whose text is
            // exactly "Collected" enables the tally grid; any other status, including an empty
            // selection, disables it.
            get { return _cbDataPresence.Text == "Collected"; }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                var ids = new[]
                {
                    PlotMeasurement.Id
                };

                // The plot measurement's own id comes first, followed by one id per shrub tally;
                // with no tallies the list holds just the measurement id.
                return ids.Concat(PlotMeasurement.ShrubTallies.Select(item => item.Id)).ToList();
            }
        }

        protected override bool IsDirty
        {
            // Goes through the PlotMeasurement property, so the first dirty check can trigger the
            // lookup.
            get { return PlotMeasurement.IsDirty; }
        }

        protected PlotMeasurement PlotMeasurement
        {
            get
            {
                PlotMeasurement plotMeasurement = _plotMeasurement;
                if (plotMeasurement != null) return plotMeasurement;

                // Resolved once on first access and cached for the form's lifetime, keyed by this
                // form's SiteVisitSequence; a null result is not cached, so each later access
                // queries again.
                return _plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SHRUBT, SiteVisitSequence);
            }
        }

        public override string View
        {
            get { return "Shrubs"; }
        }

        #endregion

        #region Methods...

        private void BindSource()
        {
            _dgvShrubTallies.PlotMeasurementId = PlotMeasurement.Id;
            // Each call wraps the measurement in a new BindingSource for the combo box.
            _cbDataPresence.Bind(new BindingSource { DataSource = PlotMeasurement });
            // The grid binds to the concrete tracking collection, so the cast throws if
            // ShrubTallies is any other collection type.
            _dgvShrubTallies.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<ShrubTally>)PlotMeasurement.ShrubTallies);
        }

        protected override void Initialize()
        {
            // Creates the controls before the base initialization runs, so anything it does can
            // already reach them.
            InitializeComponent();

            base.Initialize();
        }

        protected override bool OnEsc()
        {
            base.OnEsc();

            // Always returns true, reporting the key as handled after leaving for the home or
            // validation screen.
            ViewManager.ShowHomeOrValidationResults();

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad and PostOnLoad bracket the load, and all binding happens between them.
            PreOnLoad();

            base.OnLoad(sender, e);

            // The grid receives the measurement before BindSource sets its id and tallies.
            _dgvShrubTallies.PlotMeasurement = PlotMeasurement;
            BindSource();
            // The handler is attached only after binding, so the value set while binding the combo
            // box does not call SetEnabledStates before the load finishes.
            _cbDataPresence.SelectedIndexChanged += _cbDataPresence_SelectedIndexChanged;

            PostOnLoad();
            // Runs last so the grid's enabled state matches the status value already bound from
            // the measurement.
            SetEnabledStates();
        }

        protected override bool OnSave()
        {
            // Saves by measurement type alone; no visit sequence is passed here.
            bool result = _Global.SavePlotMeasurement(PlotMeasurementType.SHRUBT, null);

            return result;
        }

        protected override bool OnValidate()
        {
            // As with OnSave, no visit sequence is passed. The PlotMeasurement property, by
            // contrast, looks up the measurement by this form's SiteVisitSequence.
            bool result = _Global.ValidatePlotMeasurement(PlotMeasurementType.SHRUBT, null);

            return result;
        }

        private void SetEnabledStates()
        {
            // Only the grid is toggled. The status combo box stays enabled, so the user can set it
            // back to "Collected" and re-enable the grid.
            _dgvShrubTallies.Enabled = GridCanCollect;
        }

        protected override void SetMetadata()
        {
            // The base metadata must be set first, because _Metadata is read and cast just below.
            base.SetMetadata();

            // Throws if the metadata supplied for this view is not ShrubsViewMetadata.
            var viewMetadata = (ShrubsViewMetadata)_Metadata;

            _dgvShrubTallies.SetMetadata(viewMetadata.ShrubTalliesGrid);
            // The combo box and its label share the MeasurementStatus metadata.
            _cbDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
            _lblDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
        }

        private void _cbDataPresence_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reapplies the "Collected" rule each time the user picks a different status.
            SetEnabledStates();
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when Dispose is called explicitly, not from a finalizer,
            // and only when the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a borderless 640 by 480 form scaled by DPI, with a tooltip strip across the
        /// top, the tally grid on the left, and the status label and combo box on the right. The
        /// designer text "Not Collected" is replaced by the value bound from the measurement during
        /// load. The grid is set so users cannot add or delete rows.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShrubs));
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._cbDataPresence = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._dgvShrubTallies = new SYDAFEN.Common.Grid.Ecology.ShrubsGrid();
            this._lblDataPresence = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvShrubTallies)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(640, 28);
            this._lblToolTip.Text = "Tool Tip";
            this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _cbDataPresence
            // 
            this._cbDataPresence.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._cbDataPresence.Location = new System.Drawing.Point(440, 81);
            this._cbDataPresence.Name = "_cbDataPresence";
            this._cbDataPresence.Size = new System.Drawing.Size(140, 30);
            this._cbDataPresence.TabIndex = 10;
            this._cbDataPresence.Text = "Not Collected";
            // 
            // _dgvShrubTallies
            // 
            this._dgvShrubTallies.AllowF4 = false;
            this._dgvShrubTallies.AllowFocus = true;
            this._dgvShrubTallies.AllowUserToAddRows = false;
            this._dgvShrubTallies.AllowUserToDeleteRows = false;
            this._dgvShrubTallies.AutoGenerateColumns = false;
            this._dgvShrubTallies.AutoSize = false;
            this._dgvShrubTallies.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvShrubTallies.BackColor = System.Drawing.Color.Black;
            this._dgvShrubTallies.BorderPen = null;
            this._dgvShrubTallies.CannotAddRows = false;
            this._dgvShrubTallies.CellPaintingHandled = false;
            this._dgvShrubTallies.ColumnHeadersDefaultCellStyle = null;
            this._dgvShrubTallies.ColumnHeadersHeight = 0;
            this._dgvShrubTallies.ContextMenuShowing = false;
            this._dgvShrubTallies.CurrentCell = null;
            this._dgvShrubTallies.CurrentSection = null;
            this._dgvShrubTallies.DividerPen = null;
            this._dgvShrubTallies.FirstViewRow = null;
            this._dgvShrubTallies.GotFocusThroughMouseClick = false;
            this._dgvShrubTallies.Initialized = false;
            this._dgvShrubTallies.InsertingRow = false;
            this._dgvShrubTallies.Location = new System.Drawing.Point(20, 30);
            this._dgvShrubTallies.MaxNumRowsInView = 0;
            this._dgvShrubTallies.MaxScrollingPanelColumnIndex = 0;
            this._dgvShrubTallies.Name = "_dgvShrubTallies";
            this._dgvShrubTallies.Origins = null;
            this._dgvShrubTallies.PlotMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvShrubTallies.ReadOnly = false;
            this._dgvShrubTallies.RowHeadersVisible = false;
            this._dgvShrubTallies.RowHeight = 35;
            this._dgvShrubTallies.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvShrubTallies.ShowToolTips = false;
            this._dgvShrubTallies.Size = new System.Drawing.Size(360, 450);
            this._dgvShrubTallies.StringFormat = null;
            this._dgvShrubTallies.TabIndex = 1;
            this._dgvShrubTallies.TurboMode = false;
            this._dgvShrubTallies.Undoing = false;
            // 
            // _lblDataPresence
            // 
            this._lblDataPresence.Location = new System.Drawing.Point(440, 48);
            this._lblDataPresence.Name = "_lblDataPresence";
            this._lblDataPresence.Size = new System.Drawing.Size(124, 30);
            this._lblDataPresence.Text = "Status:";
            // 
            // FormShrubs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblDataPresence);
            this.Controls.Add(this._dgvShrubTallies);
            this.Controls.Add(this._cbDataPresence);
            this.Controls.Add(this._lblToolTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FormShrubs";
            ((System.ComponentModel.ISupportInitialize)(this._dgvShrubTallies)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
