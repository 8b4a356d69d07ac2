/*
 * Shows a per-species stump tally for the STUMPT plot measurement of this form's site visit
 * sequence, and lets the user edit it. The status, radius, plot size and plot type combo boxes
 * share one binding to that measurement, and the grid is bound to its tally rows. Enter and Space
 * raise or lower the current row's Frequency. Changes to the status or radius combo re-evaluate
 * which combos are enabled. Entering a row keeps one row-level comment source pointing at that
 * row. Saving and validating are handed to `_Global` by measurement type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.UI.Forms.Core;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public class FormStumpTally : ToggleForm
    {
        private const int _COL01_SPECIES = 0;
        /// <summary>
        /// Text returned by View and used as the label of the row-level comment source.
        /// </summary>
        private const string _COMMENT_CURRENT_LABEL = "Stump Tally";
        private const string _COMMENT_F4_BUTTON_LABEL = "Plot Meas.";
        private const string _COMMENT_F5_BUTTON_LABEL = "Stump";
        private const string _COMMENT_PARENT_LABEL = "Plot Measurement";

        #region Child Control Declarations

        #region System Defined

        private System.ComponentModel.IContainer components;

        #endregion

        #region User Defined

        private StumpTallyVmGrid _grid;
        private MetadataLabel _lblEscape;
        private CodeComboBox _cbPlotSegment;
        private MetadataLabel _lblPlotSegment;
        private MetadataLabel _lblRadius;
        private MetadataComboBox _cbRadius;
        private MetadataLabel _lblPartialPlotReason;
        private CodeComboBox _cbPartialPlotReason;
        private ToolTipLabel _lblTooltip;
        private CodeComboBox _cbDataPresence;
        private MetadataLabel _lblDataPresence;

        #endregion

        #endregion

        #region System Defined

        /// <summary>
        /// Clean up any resources being used.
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
        /// Lays out the grid on the left and the status, radius, plot size and plot type labels and
        /// combos in a column at x = 450, with the tooltip strip across the top and the ESC hint
        /// along the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStumpTally));
            this._grid = new SYDAFEN.Common.Grid.Site.StumpTallyVmGrid();
            this._cbRadius = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbPlotSegment = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblPlotSegment = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblEscape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPartialPlotReason = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbPartialPlotReason = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._cbDataPresence = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblDataPresence = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this.SuspendLayout();
            // 
            // _grid
            // 
            this._grid.AllowF4 = false;
            this._grid.AllowFocus = true;
            this._grid.AllowUserToAddRows = false;
            this._grid.AllowUserToDeleteRows = false;
            this._grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._grid.AutoGenerateColumns = false;
            this._grid.AutoSize = false;
            this._grid.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._grid.BackColor = System.Drawing.Color.Black;
            this._grid.BorderPen = null;
            this._grid.CannotAddRows = false;
            this._grid.CellPaintingHandled = false;
            this._grid.ColumnHeadersDefaultCellStyle = null;
            this._grid.ColumnHeadersHeight = 0;
            this._grid.ContextMenuShowing = false;
            this._grid.CurrentCell = null;
            this._grid.CurrentSection = null;
            this._grid.DividerPen = null;
            this._grid.FirstViewRow = null;
            this._grid.GotFocusThroughMouseClick = false;
            this._grid.Initialized = false;
            this._grid.InsertingRow = false;
            this._grid.Location = new System.Drawing.Point(3, 35);
            this._grid.MaxNumRowsInView = 0;
            this._grid.MaxScrollingPanelColumnIndex = 0;
            this._grid.Name = "_grid";
            this._grid.ReadOnly = false;
            this._grid.RowHeadersVisible = false;
            this._grid.RowHeight = 35;
            this._grid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._grid.ShowToolTips = false;
            this._grid.Size = new System.Drawing.Size(410, 380);
            this._grid.StringFormat = null;
            this._grid.TabIndex = 10;
            this._grid.TurboMode = false;
            this._grid.Undoing = false;
            // 
            // _cbRadius
            // 
            this._cbRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbRadius.Location = new System.Drawing.Point(450, 213);
            this._cbRadius.Name = "_cbRadius";
            this._cbRadius.Size = new System.Drawing.Size(125, 23);
            this._cbRadius.TabIndex = 16;
            // 
            // _lblRadius
            // 
            this._lblRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblRadius.Location = new System.Drawing.Point(450, 183);
            this._lblRadius.Name = "_lblRadius";
            this._lblRadius.Size = new System.Drawing.Size(128, 30);
            this._lblRadius.Text = "Radius:";
            // 
            // _cbPlotSegment
            // 
            this._cbPlotSegment.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbPlotSegment.Location = new System.Drawing.Point(450, 283);
            this._cbPlotSegment.Name = "_cbPlotSegment";
            this._cbPlotSegment.Size = new System.Drawing.Size(125, 23);
            this._cbPlotSegment.TabIndex = 18;
            // 
            // _lblPlotSegment
            // 
            this._lblPlotSegment.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotSegment.Location = new System.Drawing.Point(450, 253);
            this._lblPlotSegment.Name = "_lblPlotSegment";
            this._lblPlotSegment.Size = new System.Drawing.Size(124, 30);
            this._lblPlotSegment.Text = "Plot Size:";
            // 
            // _lblEscape
            // 
            this._lblEscape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this._lblEscape.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this._lblEscape.Location = new System.Drawing.Point(3, 440);
            this._lblEscape.Name = "_lblEscape";
            this._lblEscape.Size = new System.Drawing.Size(582, 30);
            this._lblEscape.Text = "Press ESC to exit.";
            this._lblEscape.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPartialPlotReason
            // 
            this._lblPartialPlotReason.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPartialPlotReason.Location = new System.Drawing.Point(450, 323);
            this._lblPartialPlotReason.Name = "_lblPartialPlotReason";
            this._lblPartialPlotReason.Size = new System.Drawing.Size(138, 30);
            this._lblPartialPlotReason.Text = "Plot Type:";
            // 
            // _cbPartialPlotReason
            // 
            this._cbPartialPlotReason.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbPartialPlotReason.Location = new System.Drawing.Point(450, 353);
            this._cbPartialPlotReason.Name = "_cbPartialPlotReason";
            this._cbPartialPlotReason.Size = new System.Drawing.Size(161, 23);
            this._cbPartialPlotReason.TabIndex = 3;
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
            // _cbDataPresence
            // 
            this._cbDataPresence.Location = new System.Drawing.Point(450, 73);
            this._cbDataPresence.Name = "_cbDataPresence";
            this._cbDataPresence.Size = new System.Drawing.Size(140, 30);
            this._cbDataPresence.TabIndex = 12;
            this._cbDataPresence.Text = "Not Collected";
            // 
            // _lblDataPresence
            // 
            this._lblDataPresence.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblDataPresence.Location = new System.Drawing.Point(450, 40);
            this._lblDataPresence.Name = "_lblDataPresence";
            this._lblDataPresence.Size = new System.Drawing.Size(124, 30);
            this._lblDataPresence.Text = "Status:";
            // 
            // FormStumpTally
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblDataPresence);
            this.Controls.Add(this._cbDataPresence);
            this.Controls.Add(this._cbPartialPlotReason);
            this.Controls.Add(this._lblPartialPlotReason);
            this.Controls.Add(this._cbRadius);
            this.Controls.Add(this._lblRadius);
            this.Controls.Add(this._cbPlotSegment);
            this.Controls.Add(this._lblPlotSegment);
            this.Controls.Add(this._lblEscape);
            this.Controls.Add(this._grid);
            this.Controls.Add(this._lblTooltip);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormStumpTally";
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructors

        public FormStumpTally()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes every dependency to the base form and creates no controls here; Initialize builds
        /// them later.
        /// </summary>
        public FormStumpTally(IDomainProcessor domainProcessor
                              , IDataGlobal dataGlobal
                              , IGlobal global
                              , IWaitCursor waitCursor
                              , IToolTipChange toolTip
                              , IValidator validator
                              , ILookupCache lookupCache
                              , IViewMetadataProvider viewMetadataProvider
                              , IActiveView activeView
                              , IUndo undo
                              , IViewMappingProvider viewMappingProvider
                              , ViewInfo viewInfo
                              , ValidationResult validationResult
                              , SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Creates the child controls and then hands over to the base initialization.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        #endregion

        /// <summary>
        /// Last cell entered in the grid, set by OnGridCellEnter and -1 until a cell is entered;
        /// SetCurrentGridCellFocus falls back to these when no override is given.
        /// </summary>
        private int _currentColumn = -1;
        private int _currentRow = -1;

        #region Properties
        /// <summary>
        /// True only when the current cell is in the column named "Frequency" and the same row's
        /// "Tree Species" cell holds non-blank text; Enter and Space check this before casting the
        /// current row.
        /// </summary>
        private bool CanCount
        {
            get
            {
                return _grid.CurrentCell != null
                       && _grid.CurrentCell.OwningColumn.Name == "Frequency"
                       && _grid["Tree Species", _grid.CurrentCell.RowIndex].Value != null
                       && !_grid["Tree Species", _grid.CurrentCell.RowIndex].Value.ToString().IsNullOrWhiteSpace();
            }
        }

        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get { return "Stump Tally Comments"; }
        }

        private bool GridCanCollect
        {
            get { return _cbDataPresence.Text == "Collected" && !_cbRadius.Text.IsNullOrWhiteSpace(); }
        }

        /// <summary>
        /// Gathers the ids of all tally rows followed by the plot measurement's id, adding each
        /// part only when it is present.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                var returnIds = new List<Guid>();

                if (StumpTallyVms != null)
                {
                    returnIds.AddRange(StumpTallyVms.Select(p => p.Id));
                }

                if (PlotMeasurement != null)
                {
                    returnIds.Add(PlotMeasurement.Id);
                }

                return returnIds;
            }
        }

        /// <summary>
        /// Only the current visit sequence can be dirty, so a previous-visit view never reports
        /// changes. The tally collection's MustSave is consulted only when the plot measurement
        /// itself does not need saving.
        /// </summary>
        protected override bool IsDirty
        {
            get
            {
                if (SiteVisitSequence != SiteVisitSequence.Current
                    || PlotMeasurement == null
                    || StumpTallyVms == null)
                {
                    return false;
                }

                var plotMeasDirty = PlotMeasurement != null && PlotMeasurement.MustSave;

                var stumpTallyDirty = false;
                if (!plotMeasDirty)
                {
                    stumpTallyDirty = SiteVisitSequence == SiteVisitSequence.Current && StumpTallyVms != null &&
                                      StumpTallyVms.MustSave;
                }

                return plotMeasDirty || stumpTallyDirty;
            }
        }

        /// <summary>
        /// Fetched from `_Global` on every access for STUMPT and this form's sequence, so bindings
        /// and comment sources get whatever instance `_Global` holds at that moment.
        /// </summary>
        private PlotMeasurement PlotMeasurement
        {
            get { return _Global.PlotMeasurement(PlotMeasurementType.STUMPT, SiteVisitSequence); }
        }

        private Guid? SiteVisitId
        {
            get { return _Global.SiteVisitId; }
        }

        /// <summary>
        /// Dereferences PlotMeasurement, so callers check it for null first, as IsDirty does.
        /// </summary>
        private IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms
        {
            get { return PlotMeasurement.StumpTallyVms; }
        }

        public override string View
        {
            get { return _COMMENT_CURRENT_LABEL; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds all four combo boxes to one BindingSource over the plot measurement, so they edit
        /// the same object. The grid is bound straight to the tally collection, cast to its
        /// concrete type. OnLoad runs this through BindUntracked.
        /// </summary>
        private void BindSource()
        {
            var bindingSourceStumpTally = new BindingSource {DataSource = PlotMeasurement};

            _cbRadius.Bind(bindingSourceStumpTally);
            _cbPlotSegment.Bind(bindingSourceStumpTally);
            _cbPartialPlotReason.Bind(bindingSourceStumpTally);
            _cbDataPresence.Bind(bindingSourceStumpTally);

            _grid.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm>)StumpTallyVms);
        }

        private void OnCbRadiusSelectedValueChanged(object sender, EventArgs e)
        {
            SetControlsEnabledState();
        }

        /// <summary>
        /// When counting is possible, adds one to the row's Frequency, treating null as 0: null
        /// becomes 1 and 3 becomes 4. Otherwise the key goes to the base handling. Returns true
        /// either way, so the key is always consumed.
        /// </summary>
        protected override bool OnEnterKey()
        {
            if (CanCount)
            {
                var row = (StumpTallyVm) _grid.CurrentRow.DataBoundItem;
                row.Frequency = row.Frequency.GetValueOrDefault() + 1;
            }
            else
            {
                base.OnEnterKey();
            }
            return true;
        }

        /// <summary>
        /// After the base handling, leaves this view for home or the validation results.
        /// </summary>
        protected override bool OnEsc()
        {
            base.OnEsc();
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        /// <summary>
        /// When the visit is not an establishment and the form shows a non-current sequence, F1 is
        /// swallowed without any base action.
        /// </summary>
        protected override bool OnF1()
        {
            var handled = !_Global.IsCurrentSiteVisitEstablishment && SiteVisitSequence != SiteVisitSequence.Current 
                ? true 
                : base.OnF1();
            return handled;
        }

        /// <summary>
        /// Same gate as OnF1: on a non-current sequence of a non-establishment visit, F12 is
        /// swallowed.
        /// </summary>
        protected override bool OnF12()
        {
            var handled = !_Global.IsCurrentSiteVisitEstablishment && SiteVisitSequence != SiteVisitSequence.Current 
                ? true 
                : base.OnF12();
            return handled;
        }

        protected override void OnGotFocus(object sender, EventArgs e)
        {
            base.OnGotFocus(sender, e);
            // Passing -1 for both restores the cell remembered from OnGridCellEnter.
            SetCurrentGridCellFocus(-1, -1);
        }

        private void OnGridCellEnter(object sender, Grid.Events.Arguments.DataGridViewCellEventArgs e)
        {
            _currentRow = e.RowIndex;
            _currentColumn = e.ColumnIndex;
        }

        /// <summary>
        /// Runs only when CurrentSequence is 0 and the grid has rows. It keeps at most one comment
        /// source whose Commented is a StumpTallyVm, adding it on the first row entry and
        /// afterwards retargeting it. This matters because SingleOrDefault throws if two such
        /// sources ever exist.
        /// </summary>
        private void OnGridRowEnter(object sender, Grid.Events.Arguments.DataGridViewCellEventArgs e)
        {
            var index = e.RowIndex;
            if (index >= 0 && CurrentSequence == 0 && _grid.RowCount > 0)
            {
                var row = _grid.Rows[index].DataBoundItem as StumpTallyVm;
                if (row != null)
                {
                    var tallyComment = CommentSources.SingleOrDefault(cm => cm.Commented is StumpTallyVm);

                    if (tallyComment == null)
                    {
                        CommentSources.Add(new CommentSource(_COMMENT_CURRENT_LABEL, _COMMENT_F5_BUTTON_LABEL, row, " - Species: " + row.TreeSpecies));
                    }
                    else if (tallyComment.Id != row.Id)
                    {
                        tallyComment.Commented = row;
                        tallyComment.DataDescription = " - Species: " + row.TreeSpecies;
                    }
                }
            }
        }

        /// <summary>
        /// The grid receives the plot measurement before any handlers are attached. Combo data
        /// sources are filled before BindUntracked binds their values.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            base.OnLoad(sender, e);

            _grid.PlotMeasurement = PlotMeasurement;

            _grid.CellEnter += OnGridCellEnter;
            _grid.RowEnter += OnGridRowEnter;

            _cbRadius.SelectedValueChanged += OnCbRadiusSelectedValueChanged;

            // Without a site visit id, no combos are filled, no binding is made and no comment
            // sources are registered.
            if (SiteVisitId != null)
            {
                SetupComboBoxes();

                _cbDataPresence.SelectedIndexChanged += _cbDataPresence_SelectedIndexChanged;

                BindUntracked(PlotMeasurement,BindSource);

                SetInitialRecordPosition(_InstanceId);

                SetupCommentsParent();
            }

            _grid.ClearSelection();

            // Aims at column 0 of the last row, for example row 2 when there are three rows. With
            // no rows, -1 makes SetCurrentGridCellFocus fall back to `_currentRow`, which is also
            // -1 on first load, so no cell is set.
            var index = PlotMeasurement != null && StumpTallyVms != null ? StumpTallyVms.Count - 1 : -1;
            SetCurrentGridCellFocus(0, index);
            SetControlsEnabledState();

            PostOnLoad();
        }

        /// <summary>
        /// Saves through `_Global` by the measurement's type, passing null as the second argument.
        /// </summary>
        protected override bool OnSave()
        {
            var saved = _Global.SavePlotMeasurement(PlotMeasurement.MeasurementType, null);
            return saved;
        }

        /// <summary>
        /// Subtracts one from Frequency but skips rows at 0, so 2 becomes 1 and 0 stays 0. Null
        /// minus one is still null under lifted arithmetic. Returns true even when counting is
        /// impossible, so Space never reaches the base handling.
        /// </summary>
        protected override bool OnSpace()
        {
            if (CanCount)
            {
                var row = (StumpTallyVm) _grid.CurrentRow.DataBoundItem;
                if (row.Frequency != 0 || row.Frequency == null)
                {
                    row.Frequency = row.Frequency - 1;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates through `_Global` by the measurement's type, passing null as the second
        /// argument.
        /// </summary>
        protected override bool OnValidate()
        {
            var validated = _Global.ValidatePlotMeasurement(PlotMeasurement.MeasurementType, null);
            return validated;
        }

        /// <summary>
        /// The radius, plot size and plot type combos are editable unless the status text is
        /// exactly "Not Collected". The status combo itself stays enabled so the user can change it
        /// back.
        /// </summary>
        private void SetControlsEnabledState()
        {
            _cbRadius.Enabled = _cbPlotSegment.Enabled = _cbPartialPlotReason.Enabled = _cbDataPresence.Text != "Not Collected";
        }

        /// <summary>
        /// Override values of 0 or more win over the remembered cell. A cell is set only if the row
        /// is below RowCount and the column is below ColumnCount - 1, so with 3 columns only
        /// columns 0 and 1 qualify. Does nothing while the grid is disabled.
        /// </summary>
        private void SetCurrentGridCellFocus(int overrideCol, int overrideRow)
        {
            if (_grid.Enabled)
            {
                _grid.Focus();
                var setCol = _currentColumn;
                if (overrideCol >= 0)
                {
                    setCol = overrideCol;
                }

                var setRow = _currentRow;
                if (overrideRow >= 0)
                {
                    setRow = overrideRow;
                }

                if ((setRow >= 0 && setRow < _grid.RowCount)
                    && (setCol >= 0 && setCol < _grid.ColumnCount - 1))
                {
                    _grid.Focus();
                    _grid.CurrentCell = _grid.Rows[setRow].Cells[setCol];
                }
            }
        }

        /// <summary>
        /// Keeps the current column, or 0 when there is none, and moves to the row whose Id matches
        /// valId. If there is no such row or no instance id, focus goes to the status combo through
        /// BeginInvoke, after the current message has been processed.
        /// </summary>
        private void SetInitialRecordPosition(Guid? valId)
        {
            if (_InstanceId != null && StumpTallyVms != null)
            {
                var colIndex = _grid.CurrentCell != null
                    ? _grid.CurrentCell.ColumnIndex
                    : -1;
                if (colIndex < 0)
                {
                    colIndex = 0;
                }

                var recIndex = StumpTallyVms.IndexOf(x => x.Id == valId);

                if (recIndex >= 0 && recIndex <= _grid.RowCount - 1)
                {
                    _grid.CurrentCell = _grid.Rows[recIndex].Cells[colIndex];
                }
                else
                {
                    BeginInvoke(new Action(() => { _cbDataPresence.Focus(); }));
                }
            }
            else
            {
                BeginInvoke(new Action(() => { _cbDataPresence.Focus(); }));
            }
        }

        /// <summary>
        /// The status combo and its label share the MeasurementStatus metadata entry. The plot size
        /// and plot type labels get no metadata here.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            var metadata = (StumpTallyListViewMetadata) _Metadata;

            _cbRadius.SetMetadata(metadata.CbPlotRadius);
            _cbPlotSegment.SetMetadata(metadata.CbPlotSegment);
            _cbPartialPlotReason.SetMetadata(metadata.CbPartialPlotReason);

            _lblRadius.SetMetadata(metadata.LblPlotRadius);

            _lblEscape.SetMetadata(metadata.LblEscape);

            _cbDataPresence.SetMetadata(metadata.MeasurementStatus);
            _lblDataPresence.SetMetadata(metadata.MeasurementStatus);

            _grid.SetMetadata(metadata.StumpTallyGrid);

        }

        /// <summary>
        /// Radius offers a blank entry and "2.50", with "2.50" preselected. Plot type options come
        /// from the lookup cache's nullable PartialPlotReason values, minus "SPLIT".
        /// </summary>
        private void SetupComboBoxes()
        {
            _cbRadius.DataSource = new BindingSource
            {
                DataSource = new[]
                {
                    string.Empty
                    , "2.50"
                }
            };

            _cbRadius.SelectedItem = "2.50";

            _cbPartialPlotReason.DataSource = new BindingSource
                {
                    DataSource = _LookupCache.NullableValues("PartialPlotReason").Where(val => val != "SPLIT").ToList()
                };
        }

        /// <summary>
        /// The parent source pairs the current and previous STUMPT measurements whatever sequence
        /// this form shows, and passes the form's own sequence along.
        /// </summary>
        private void SetupCommentsParent()
        {
            CommentSources.Add(new CommentSource(_COMMENT_PARENT_LABEL, _COMMENT_F4_BUTTON_LABEL, 
                _Global.PlotMeasurement(PlotMeasurementType.STUMPT, SiteVisitSequence.Current), 
                _Global.PlotMeasurement(PlotMeasurementType.STUMPT, SiteVisitSequence.Previous), 
                string.Empty, -1, SiteVisitSequence));
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Re-evaluates which combos are enabled whenever the status selection changes.
        /// </summary>
        private void _cbDataPresence_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetControlsEnabledState();
        }
        #endregion
    }
}
