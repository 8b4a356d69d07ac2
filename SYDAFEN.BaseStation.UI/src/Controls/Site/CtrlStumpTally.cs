/*
 * Edits the stump tally for one plot measurement. Status, radius, plot segment and partial plot
 * reason combo boxes are bound to the plot measurement, and a grid is bound to its stump tally
 * rows. OnLoad fills the combos, binds them, positions the grid, registers comment sources and
 * then hooks the change handlers. The status and radius values decide which inputs are enabled. In
 * the grid, Enter adds one to the current row's frequency and Space takes one away. The last cell
 * entered is remembered so focus can return to it when the control is shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.UI.Controls.Site {
    public class CtrlStumpTally : Core.ToggleControl {
        #region COL Names

        /// <summary>
        /// Column index of the species cell that gets focus on the last row after load.
        /// </summary>
        private const int _COL01_SPECIES = 0;

        #endregion

        #region Comment

        /// <summary>
        /// Label for this view's comment sources; View also returns it.
        /// </summary>
        private const string _COMMENT_CURRENT_LABEL = "Stump Tally";
        private const string _COMMENT_F4_BUTTON_LABEL = "Plot Meas.";
        private const string _COMMENT_F5_BUTTON_LABEL = "Stump";
        private const string _COMMENT_PARENT_LABEL = "Plot Measurement";

        #endregion

        #region |    Private Variables    |

        /// <summary>
        /// Set to the same value as the grid's enabled state in SetControlsEnabledState.
        /// </summary>
        private bool _f4ToGrid;

        #endregion

        #region Component Designer generated code

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components = null;

        private SYDAFEN.Common.UI.Panels.BasePanel _basePanel1;
        private Common.UI.ComboBoxes.CodeComboBox _cbPartialPlotReason;
        private Common.UI.ComboBoxes.CodeComboBox _cbPlotSegment;
        private Common.UI.ComboBoxes.MetadataComboBox _cbRadius;
        private Common.Grid.Site.StumpTallyVmGrid _grid;
        private Common.UI.Labels.MetadataLabel _lblEscape;
        private Common.UI.Labels.MetadataLabel _lblPlotSize;
        private Common.UI.Labels.MetadataLabel _lblPlotType;
        private Common.UI.Labels.MetadataLabel _lblRadius;
        private Common.UI.Labels.MetadataLabel _lblTitle;
        private Common.UI.Labels.MetadataLabel _lblToggleStatus;
        private Common.UI.ComboBoxes.CodeComboBox _cbDataPresence;
        private Common.UI.Labels.MetadataLabel _lblDataPresence;

        #endregion

        /// <summary>
        /// Last grid cell entered, where -1 means none; SetCurrentGridCellFocus skips moving the
        /// cell while either is -1 and no override is passed.
        /// </summary>
        private int _currentColumn = -1;
        private int _currentRow = -1;

        /// <summary>
        /// Runs Initialize, which does the base setup and then builds the designer layout.
        /// </summary>
        public CtrlStumpTally() {
            Initialize();
        }

        public CtrlStumpTally(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, SYDAFEN.Common.UI.EventAggregator.UndoRedo.IUndo undo, 
            IViewMappingProvider viewMappingProvider, SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache,
                viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence) {
        }

        /// <summary>
        /// Takes an instance id and type in place of a visit sequence; SetInitialRecordPosition and
        /// the toggle label depend on _InstanceId.
        /// </summary>
        public CtrlStumpTally(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo,
            IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType) :
            base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache,
                viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType) {
        }

        /// <summary>
        /// True only when a cell is current, it lies in the "Frequency" column, and the "Tree
        /// Species" cell on that row is neither null nor whitespace, so rows without a species
        /// cannot be counted.
        /// </summary>
        private bool CanCount => _grid.CurrentCell != null &&
                                 _grid.CurrentCell.OwningColumn.Name == "Frequency" &&
                                 _grid["Tree Species", _grid.CurrentCell.RowIndex].Value != null &&
                                 !_grid["Tree Species", _grid.CurrentCell.RowIndex].Value.ToString().IsNullOrWhiteSpace();

        public override bool CanShowComments => true;

        public override string CommentsTitleText => "Stump Tally Comments";

        /// <summary>
        /// Grid input needs status text "Collected" and a non-blank radius; choosing the empty
        /// radius entry disables the grid even when the status is Collected.
        /// </summary>
        private bool GridCanCollect => _cbDataPresence.Text == "Collected" && !_cbRadius.Text.IsNullOrWhiteSpace();

        /// <summary>
        /// Lists the ids of all stump rows, then adds the plot measurement's id last if a plot
        /// measurement exists.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds {
            get {
                var returnList = new List<Guid>();
                returnList.AddRange(StumpTallyVms?.Select(p => p.Id) ?? Enumerable.Empty<Guid>());

                if (PlotMeasurement != null) {
                    returnList.Add(PlotMeasurement.Id);
                }

                return returnList;
            }
        }

        /// <summary>
        /// Looked up again through _Global on every access, using the STUMPT type and this
        /// control's visit sequence.
        /// </summary>
        private PlotMeasurement PlotMeasurement =>
            _Global.PlotMeasurement(PlotMeasurementType.STUMPT, SiteVisitSequence, null);

        private SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms =>
            PlotMeasurement.StumpTallyVms;

        public override string View => _COMMENT_CURRENT_LABEL;

        /// <summary>
        /// One BindingSource over the plot measurement is shared by all four combos, so they edit
        /// the same object. The grid binding needs the concrete IdSelfTrackingCollection, hence the
        /// cast.
        /// </summary>
        private void BindSource() {
            var bindingSource = new BindingSource {DataSource = PlotMeasurement};
            _cbRadius.Bind(bindingSource);
            _cbPlotSegment.Bind(bindingSource);
            _cbPartialPlotReason.Bind(bindingSource);
            _cbDataPresence.Bind(bindingSource);

            _grid.BindSource((IdSelfTrackingCollection<StumpTallyVm>) StumpTallyVms);
        }

        protected override void Initialize() {
            base.Initialize();
            InitializeComponent();
        }

        /// <summary>
        /// A radius change can switch GridCanCollect, so the enabled states are worked out again.
        /// </summary>
        private void OnCbRadiusSelectedValueChanged(object sender, EventArgs e) {
            SetControlsEnabledState();
        }

        /// <summary>
        /// A null frequency counts as 0, so the first Enter on a new row sets 1, and 4 becomes 5.
        /// Returns true in every case.
        /// </summary>
        protected override bool OnEnterKey() {
            if (CanCount) {
                var stumpTallyVm = (StumpTallyVm) _grid.CurrentRow.DataBoundItem;
                stumpTallyVm.Frequency = stumpTallyVm.Frequency.GetValueOrDefault() + 1;
            }

            return true;
        }

        /// <summary>
        /// Outside an establishment visit and when not showing the previous sequence, returns true
        /// without calling the base; otherwise the base handles F1.
        /// </summary>
        protected override bool OnF1() {
            var retVal = !_Global.IsCurrentSiteVisitEstablishment && this.SiteVisitSequence != SiteVisitSequence.Previous;

            if (!retVal) {
                retVal = base.OnF1();
            }

            return retVal;
        }

        /// <summary>
        /// Same rule as OnF1, applied to F12.
        /// </summary>
        protected override bool OnF12() {
            var retVal = !_Global.IsCurrentSiteVisitEstablishment && this.SiteVisitSequence != SiteVisitSequence.Previous;

            if (!retVal) {
                retVal = base.OnF12();
            }

            return retVal;
        }

        private void OnGridCellEnter(object sender, DataGridViewCellEventArgs e) {
            _currentRow = e.RowIndex;
            _currentColumn = e.ColumnIndex;
        }

        /// <summary>
        /// Only for sequence 0 with rows present. Keeps a single comment source for stump rows: it
        /// is added on the first row entered and later retargeted, with a new species description,
        /// when a row with a different Id is entered. SingleOrDefault would throw if two such
        /// sources existed.
        /// </summary>
        private void OnGridRowEnter(object sender, DataGridViewCellEventArgs e) {
            var index = e.RowIndex;
            if (index >= 0) {
                if (CurrentSequence == 0 && _grid.RowCount > 0) {
                    var stumpTallyVm = _grid.Rows[index].DataBoundItem as StumpTallyVm;
                    if (stumpTallyVm != null) {
                        var source = CommentSources.SingleOrDefault(cm => cm.Commented is StumpTallyVm);
                        if (source == null) {
                            CommentSources.Add(new CommentSource(_COMMENT_CURRENT_LABEL, _COMMENT_F5_BUTTON_LABEL, stumpTallyVm, " - Species: " + stumpTallyVm.TreeSpecies));
                        } else if (source.Id != stumpTallyVm.Id) {
                            source.Commented = stumpTallyVm;
                            source.DataDescription = (" - Species: " + (stumpTallyVm.TreeSpecies));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here. The grid is given the plot measurement before its own OnLoad, and
        /// the status handler is attached before binding so that bound status changes update
        /// enabled states. The cell, row and radius handlers are attached only after positioning,
        /// so setup does not fire them.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e) {
            PreOnLoad();
            base.OnLoad(sender, e);

            _grid.PlotMeasurement = PlotMeasurement;

            _grid.OnLoad();

            var text = string.Empty;
            // The toggle hint, e.g. "F10-Toggle : Previous", shows only when no instance id was
            // given and the visit is not an establishment.
            if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment) {
                text = "F10-Toggle : " + (SiteVisitSequence != SiteVisitSequence.Previous ? "Current" : "Previous");
            }
            _lblToggleStatus.Text = text;


            _cbDataPresence.SelectedIndexChanged += OnPlotMeasurementStatusSelectedIndexChanged;

            SetupComboBoxes();

            BindUntracked(PlotMeasurement, BindSource);

            SetInitialRecordPosition(_InstanceId);

            SetupCommentsParent();

            _grid.ClearSelection();
            // Index of the last row, or -1 when there are no rows, in which case focus goes to the
            // status combo.
            var currentStumpIndex = StumpTallyVms.Count - 1;

            SetControlsEnabledState();

            _grid.CellEnter += OnGridCellEnter;
            _grid.RowEnter += OnGridRowEnter;
            _cbRadius.SelectedValueChanged+= OnCbRadiusSelectedValueChanged;

            PostOnLoad();

            SetCurrentGridCellFocus(_COL01_SPECIES,  currentStumpIndex);
        }

        private void OnPlotMeasurementStatusSelectedIndexChanged(object sender, EventArgs e) {
            SetControlsEnabledState();
        }


        /// <summary>
        /// Takes one away unless the value is 0, so it never goes negative: 3 becomes 2 and 0 stays
        /// 0. A null frequency passes the check, and decrementing null leaves it null.
        /// </summary>
        protected override bool OnSpace() {
            if (CanCount) {
                var stumpTallyVm = (StumpTallyVm) _grid.CurrentRow.DataBoundItem;
                    if (stumpTallyVm.Frequency != 0) {
                    stumpTallyVm.Frequency--;
                }
            }

            return true;
        }

        /// <summary>
        /// Puts focus back on the remembered cell when the control is shown again.
        /// </summary>
        protected override void OnVisibleChanged(object sender, EventArgs e) {
            base.OnVisibleChanged(sender, e);
            SetCurrentGridCellFocus();
        }

        /// <summary>
        /// The header combos are disabled only for "Not Collected", so a blank status leaves them
        /// enabled while the grid stays disabled, because it needs "Collected".
        /// </summary>
        private void SetControlsEnabledState() {
            _cbPlotSegment.Enabled = _cbPartialPlotReason.Enabled = _cbRadius.Enabled = _cbDataPresence.Text != "Not Collected";
            _grid.Enabled = _f4ToGrid = GridCanCollect;
        }

        /// <summary>
        /// Override values of 0 or more replace the remembered position. The column must be below
        /// ColumnCount - 1, so the last column is never chosen this way. If the position is out of
        /// range, focus goes to the grid without changing the current cell. With no rows, focus
        /// goes to the status combo.
        /// </summary>
        private void SetCurrentGridCellFocus(int overrideCol = -1, int overrideRow = -1) {
            if (StumpTallyVms.Any()) {
                ActiveControl = _grid;

                var col = _currentColumn;
                if (overrideCol >= 0) {
                    col = overrideCol;
                }

                var row = _currentRow;
                if (overrideRow >= 0) {
                    row = overrideRow;
                }

                if (row >= 0 && row < _grid.RowCount && col >= 0 && col < _grid.ColumnCount - 1) {
                    _grid.Focus();
                    _grid.CurrentCell = _grid.Rows[row].Cells[col];
                }
            } else {
                _cbDataPresence.Focus();
            }
        }

        /// <summary>
        /// Runs only when opened for an instance id. It keeps the current column, or 0 if there is
        /// none, and moves to the row whose Id matches; if no row matches, the position is left as
        /// it is.
        /// </summary>
        private void SetInitialRecordPosition(Guid? valId) {
            if (_InstanceId != null && StumpTallyVms != null) {
                var col = _grid.CurrentCell == null || _grid.CurrentCell.ColumnIndex < 0 ? 0 : _grid.CurrentCell.ColumnIndex;
                var idx = StumpTallyVms.IndexOf(x => x.Id == valId);
                if (idx >= 0 && idx <= _grid.RowCount - 1) {
                    _grid.CurrentCell = _grid.Rows[idx].Cells[col];
                }
            }
        }

        /// <summary>
        /// _Metadata must be StumpTallyListViewMetadata or the cast throws. The status label and
        /// combo share the MeasurementStatus metadata.
        /// </summary>
        protected override void SetMetadata() {
            base.SetMetadata();
            var viewMetadata = (StumpTallyListViewMetadata) _Metadata;

            _cbRadius.SetMetadata(viewMetadata.CbPlotRadius);
            _cbPlotSegment.SetMetadata(viewMetadata.CbPlotSegment);
            _cbPartialPlotReason.SetMetadata(viewMetadata.CbPartialPlotReason);
            _lblRadius.SetMetadata(viewMetadata.LblPlotRadius);
            _lblPlotSize.SetMetadata(viewMetadata.LblPlotSize);
            _lblPlotType.SetMetadata(viewMetadata.LblPlotType);
            _lblEscape.SetMetadata(viewMetadata.LblEscape);            
            _lblDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
            _cbDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
            _lblTitle.Text = viewMetadata.Label;

            _lblToggleStatus.SetMetadata(viewMetadata.LblToggleStatus);

            _grid.SetMetadata(viewMetadata.StumpTallyGrid);
        }

        /// <summary>
        /// Radius offers a blank entry and "2.50", with "2.50" preselected, so the grid can collect
        /// as soon as the status is Collected. "SPLIT" is left out of the partial plot reasons.
        /// </summary>
        private void SetupComboBoxes() {
            _cbRadius.DataSource =  new BindingSource() {DataSource = new[] {string.Empty, "2.50"}};
            _cbRadius.SelectedItem = "2.50";

            _cbPartialPlotReason.DataSource = new BindingSource() {DataSource = (_LookupCache.NullableValues("PartialPlotReason").Where(v => v != "SPLIT").ToList())};
        }

        /// <summary>
        /// The parent comment source is given both the previous and the current STUMPT plot
        /// measurements along with this control's sequence.
        /// </summary>
        private void SetupCommentsParent() {
            CommentSources.Add(new CommentSource(_COMMENT_PARENT_LABEL, _COMMENT_F4_BUTTON_LABEL,  _Global.PlotMeasurement(PlotMeasurementType.STUMPT, SiteVisitSequence.Previous, null),  _Global.PlotMeasurement(PlotMeasurementType.STUMPT, SiteVisitSequence.Current, null), string.Empty, -1, SiteVisitSequence));
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid sits inside a fixed-size bordered panel and enters edit mode
        /// as soon as a cell gets focus.
        /// </summary>
        private void InitializeComponent() {
            _cbPartialPlotReason = new global::SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            _lblPlotType = new global::SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblRadius = new global::SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbPlotSegment = new global::SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            _lblPlotSize = new global::SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblTitle = new global::SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblEscape = new global::SYDAFEN.Common.UI.Labels.MetadataLabel();
            _basePanel1 = new global::SYDAFEN.Common.UI.Panels.BasePanel();
            _grid = new global::SYDAFEN.Common.Grid.Site.StumpTallyVmGrid();
            _cbRadius = new global::SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _lblToggleStatus = new global::SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbDataPresence = new global::SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            _lblDataPresence = new global::SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._basePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this.SuspendLayout();

            this._cbPartialPlotReason.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._cbPartialPlotReason.Location = new System.Drawing.Point(487, 50);
            this._cbPartialPlotReason.Name = "_cbPartialPlotReason";
            this._cbPartialPlotReason.Size = new System.Drawing.Size(104, 23);
            this._cbPartialPlotReason.TabIndex = 4;

            this._lblPlotType.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblPlotType.Location = new System.Drawing.Point(484, 29);
            this._lblPlotType.Name = "_lblPlotType";
            this._lblPlotType.Size = new System.Drawing.Size(81, 19);
            this._lblPlotType.TabIndex = 32;
            this._lblPlotType.Text = "Plot Type:";

            this._lblRadius.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblRadius.Location = new System.Drawing.Point(278, 29);
            this._lblRadius.Name = "_lblRadius";
            this._lblRadius.Size = new System.Drawing.Size(66, 19);
            this._lblRadius.TabIndex = 31;
            this._lblRadius.Text = "Radius:";

            this._cbPlotSegment.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._cbPlotSegment.DropDownWidth = 125;
            this._cbPlotSegment.Items.AddRange(new object[] {
            "FULL",
            "HALF",
            "QTR"});
            this._cbPlotSegment.Location = new System.Drawing.Point(384, 51);
            this._cbPlotSegment.Name = "_cbPlotSegment";
            this._cbPlotSegment.Size = new System.Drawing.Size(81, 23);
            this._cbPlotSegment.TabIndex = 3;

            this._lblPlotSize.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblPlotSize.Location = new System.Drawing.Point(381, 29);
            this._lblPlotSize.Name = "_lblPlotSize";
            this._lblPlotSize.Size = new System.Drawing.Size(75, 19);
            this._lblPlotSize.TabIndex = 29;
            this._lblPlotSize.Text = "Plot Size:";

            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblTitle.Location = new System.Drawing.Point(6, 6);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(172, 22);
            this._lblTitle.TabIndex = 9;
            this._lblTitle.Text = "Stump Tally Plot";

            this._lblEscape.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this._lblEscape.Location = new System.Drawing.Point(3, 381);
            this._lblEscape.Name = "_lblEscape";
            this._lblEscape.Size = new System.Drawing.Size(582, 18);
            this._lblEscape.TabIndex = 8;
            this._lblEscape.Text = "Frequency: Enter Key = +1, Space Key = -1, Press ESC to exit.";
            this._lblEscape.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this._basePanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._basePanel1.Controls.Add(this._grid);
            this._basePanel1.Location = new System.Drawing.Point(12, 77);
            this._basePanel1.MaximumSize = new System.Drawing.Size(585, 270);
            this._basePanel1.MinimumSize = new System.Drawing.Size(585, 270);
            this._basePanel1.Name = "_basePanel1";
            this._basePanel1.Size = new System.Drawing.Size(585, 270);
            this._basePanel1.TabIndex = 35;

            this._grid.AllowUserToResizeColumns = false;
            this._grid.AllowUserToResizeRows = false;
            this._grid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this._grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._grid.CodeContextMenuShowing = false;
            this._grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._grid.CurrentSection = null;
            this._grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._grid.Location = new System.Drawing.Point(2, 3);
            this._grid.Name = "_grid";
            this._grid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._grid.Size = new System.Drawing.Size(590, 262);
            this._grid.TabIndex = 0;

            this._cbRadius.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._cbRadius.DropDownWidth = 125;
            this._cbRadius.Location = new System.Drawing.Point(281, 51);
            this._cbRadius.Name = "_cbRadius";
            this._cbRadius.Size = new System.Drawing.Size(81, 23);
            this._cbRadius.TabIndex = 2;

            this._lblToggleStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblToggleStatus.Location = new System.Drawing.Point(15, 403);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(582, 22);
            this._lblToggleStatus.TabIndex = 38;
            this._lblToggleStatus.Text = "F10 Toggle Status";
            this._lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this._cbDataPresence.AllowFocus = true;
            this._cbDataPresence.Codes = null;
            this._cbDataPresence.FormattingEnabled = true;
            this._cbDataPresence.HotKeyMap = null;
            this._cbDataPresence.IsBound = false;
            this._cbDataPresence.Location = new System.Drawing.Point(15, 50);
            this._cbDataPresence.LookupCodes = null;
            this._cbDataPresence.Name = "_cbDataPresence";
            this._cbDataPresence.Size = new System.Drawing.Size(121, 21);
            this._cbDataPresence.TabIndex = 39;
            this._cbDataPresence.UseCodeDescriptionForDisplay = false;

            this._lblDataPresence.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblDataPresence.Location = new System.Drawing.Point(15, 29);
            this._lblDataPresence.Name = "_lblDataPresence";
            this._lblDataPresence.Size = new System.Drawing.Size(106, 19);
            this._lblDataPresence.TabIndex = 40;
            this._lblDataPresence.Text = "Status:";

            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._lblDataPresence);
            this.Controls.Add(this._cbDataPresence);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._basePanel1);
            this.Controls.Add(this._cbPartialPlotReason);
            this.Controls.Add(this._lblPlotType);
            this.Controls.Add(this._cbRadius);
            this.Controls.Add(this._lblRadius);
            this.Controls.Add(this._cbPlotSegment);
            this.Controls.Add(this._lblPlotSize);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this._lblEscape);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CtrlStumpTally";
            this.Size = new System.Drawing.Size(600, 430);
            this._basePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
