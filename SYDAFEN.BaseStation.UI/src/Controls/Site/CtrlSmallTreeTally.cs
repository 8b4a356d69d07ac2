/*
 * Lets the user tally small trees by species in a grid bound to the small-tree (SLTT) plot
 * measurement for the current or previous visit, mostly from the keyboard. Number keys jump to
 * rows through a fixed digit-to-row table, F7 to F9 move to the three count columns, and Enter
 * adds or subtracts one depending on the sign that F6 toggles. Almost every handler is gated by
 * CanCollectGrid, which needs a data status of "Collected" and a chosen radius. OnLoad fills and
 * binds the combo boxes, picks the radius or length-by-width display for PSP sites, and positions
 * the cell before it attaches the event handlers. The handlers and helpers share _currentRow,
 * _currentColumn and _sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Constant;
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
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    public partial class CtrlSmallTreeTally : ToggleControl
    {
        #region Constants

        /// <summary>
        /// Grid column indexes: species is in column 1, and the count columns 2 to 4 are reached
        /// with F7, F8 and F9. Enter only edits cells in columns 2 through 4.
        /// </summary>
        private const int _COL_F7 = 2;
        private const int _COL_F8 = 3;
        private const int _COL_F9 = 4;
        private const int _COL_SPECIES = 1;

        private const string _PLOT_MEASURE_BUTTON_LABEL = "Plot Meas.";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Stays -1 until the grid raises CellEnter. SetCurrentGridCellFocus makes no move while
        /// the column is negative and no override column is given.
        /// </summary>
        private int _currentColumn = -1;
        private int _currentRow;
        private IDataGlobal _dataGlobal;
        private bool _f4ToGrid;
        private readonly int _increment = 1;
        /// <summary>
        /// DigitToRowNumber indexes this table by the digit pressed. For example, digit 0 gives row
        /// 3 and digit 4 gives row 1.
        /// </summary>
        private readonly int[] _mapDigitToRowNumber = { 3, 2, 6, 9, 1, 5, 8, 0, 4, 7 };
        private SmallTreeTallyListViewMetadata _metadata;
        private Guid? _siteVisitId;
        /// <summary>
        /// Flipped between 1 and -1 by F6. Enter applies _sign * _increment, so each press changes
        /// a count by +1 or -1.
        /// </summary>
        private int _sign = 1;

        #endregion Fields

        #region Constructors

        public CtrlSmallTreeTally()
        {
            InitializeComponent();
        }

        public CtrlSmallTreeTally(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        {
        }

        public CtrlSmallTreeTally(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Compares the displayed text of both combo boxes, so renaming the "Collected" display
        /// value or the blank radius entry changes when tallying is allowed.
        /// </summary>
        private bool CanCollectGrid => _cbDataPresence.Text == "Collected" && !string.IsNullOrEmpty(_cbRadius.Text);

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true when the grid can be collected or when
        /// any status other than "Not Collected" is selected.
        /// </summary>
        private bool CanEnterPlotMeasurement => CanCollectGrid || _cbDataPresence.SelectedValue != null && _cbDataPresence.Text != "Not Collected";

        public override bool CanShowComments => true;

        public override string CommentsTitleText => "Small Tree Dot Tally Comments";

        /// <summary>
        /// Resolved from the injector on first use and cached after that.
        /// </summary>
        private IDataGlobal DataGlobal => _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>());

        /// <summary>
        /// Gives the Id of each grid row, followed by the plot measurement's Id when one exists.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                var ids = new List<Guid>();
                SmallTreeTallyGridVms.ForEach(gridVm => ids.Add(gridVm.Id));

                if (PlotMeasurement != null)
                {
                    ids.Add(PlotMeasurement.Id);
                }

                return ids;
            }
        }

        private bool? _isPsp;

        /// <summary>
        /// Computed once and cached. It is false when no DataGlobal can be resolved.
        /// </summary>
        private bool IsPsp => _isPsp ?? (_isPsp = DataGlobal != null && DataGlobal.SitePurpose.IsPsp()).Value;

        /// <summary>
        /// Looked up from _Global on every access for the SLTT type and this control's visit
        /// sequence. It is not cached here.
        /// </summary>
        private PlotMeasurement PlotMeasurement => _Global.PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence);

        private IIdSelfTrackingCollection<SmallTreeGridVm> SmallTreeTallyGridVms => PlotMeasurement.SmallTreeGridVms;

        public override string View => "Small Tree Dot Tally";

        #endregion Properties

        #region Methods

        /// <summary>
        /// After flipping the sign, focus goes back to the grid and its current cell so the next
        /// Enter keeps tallying.
        /// </summary>
        private void btnF6_Click(object sender, EventArgs e)
        {
            ProcessBtnF6();
            if (CanCollectGrid)
            {
                _grid.Focus();
                if (_grid.CurrentCell != null)
                {
                    _grid.CurrentCell.Selected = true;
                }
            }
        }

        /// <summary>
        /// The blank first item clears the radius. Any other item is the "F2" text added by
        /// SetupComboBoxes and is parsed back into a float.
        /// </summary>
        private void cbRadius_SelectedValueChanged(object sender, EventArgs e)
        {
            if (((string)_cbRadius.SelectedItem).IsNullOrWhiteSpace())
            {
                PlotMeasurement.PlotRadius = null;
            }
            else
            {
                PlotMeasurement.PlotRadius = float.Parse((string)_cbRadius.SelectedItem);
            }

            // BeginInvoke runs SetEnabled later on the UI thread, after this handler has returned.
            BeginInvoke((Action)SetEnabled);
        }

        /// <summary>
        /// A digit outside 0 to 9 throws inside the array access, and the catch turns that into row
        /// 0.
        /// </summary>
        private int DigitToRowNumber(int digit)
        {
            int rowNumber;
            try
            {
                rowNumber = _mapDigitToRowNumber[digit];
            }
            catch
            {
                rowNumber = 0;
            }

            return rowNumber;
        }

        /// <summary>
        /// Keeps the position that Enter, the number keys and SetCurrentGridCellFocus work from.
        /// </summary>
        private void grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            _currentColumn = e.ColumnIndex;
            _currentRow = e.RowIndex;
        }

        protected override void Initialize()
        {
            // The designer controls must exist before base initialization runs.
            InitializeComponent();
            base.Initialize();
        }

        protected override bool OnD0() => OnNumberKey(0);

        protected override bool OnD1() => OnNumberKey(1);

        protected override bool OnD2() => OnNumberKey(2);

        protected override bool OnD3() => OnNumberKey(3);

        protected override bool OnD4() => OnNumberKey(4);

        protected override bool OnD5() => OnNumberKey(5);

        protected override bool OnD6() => OnNumberKey(6);

        protected override bool OnD7() => OnNumberKey(7);

        protected override bool OnD8() => OnNumberKey(8);

        protected override bool OnD9() => OnNumberKey(9);

        /// <summary>
        /// Returns false when the grid lacks focus, so other handling can take the key. A null cell
        /// value counts as 0, and the result never goes below 0: a value of 0 with sign -1 gives -1
        /// and is stored as 0. Whenever the cell cannot be incremented, the base Enter behaviour
        /// runs and the key is still reported as handled.
        /// </summary>
        protected override bool OnEnterKey()
        {
            if(!_grid.Focused) { return false; }

            var canIncrement = CanCollectGrid && _currentRow >= 0 && _currentRow < _grid.RowCount && _currentColumn >= _COL_F7 && _currentColumn <= _COL_F9;
            if (canIncrement)
            {
                string species;
                try
                {
                    // A missing row or cell, or a null species value, throws here and is treated
                    // as an empty species.
                    species = _grid.Rows[_currentRow].Cells[_COL_SPECIES].Value.ToString().Trim();
                }
                catch
                {
                    species = string.Empty;
                }

                if (species != string.Empty)
                {
                    var cell = _grid.Rows[_currentRow].Cells[_currentColumn];
                    if (cell != null)
                    {
                        var val = (int?)cell.Value ?? 0;

                        var delta = _sign * _increment;
                        val += delta;
                        cell.Value = Math.Max(0, val);
                    }
                }
                else
                {
                    _ToolTip.Set("Species must be set before adding counts.", ErrorType.Warning);
                }
            }

            if (!canIncrement)
            {
                // The radius warning appears only when collecting is blocked. A focused cell
                // outside the count columns just falls through to the base Enter behaviour.
                if (!CanCollectGrid) { _ToolTip.Set("The plot radius must be set before small trees can be tallied.", ErrorType.Warning); }
                base.OnEnterKey();
            }

            return true;
        }

        protected override bool OnF1()
        {
            // On quality-assurance or remeasurement visits that have a previous visit, F1 is
            // reported as handled without calling the base. In every other case the base decides.
            var result = (_Global.IsCurrentSiteVisitQualityAssurance || _Global.IsCurrentSiteVisitRemeasurement) && HasPreviousVisit;

            if (!result) { result = base.OnF1(); }

            return result;
        }

        protected override bool OnF6()
        {
            ProcessBtnF6();
            return true;
        }

        protected override bool OnF7()
        {
            ProcessBtnF7();
            return true;
        }

        protected override bool OnF8()
        {
            ProcessBtnF8();
            return true;
        }

        protected override bool OnF9()
        {
            ProcessBtnF9();
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            _grid.PlotMeasurement = PlotMeasurement;

            // Read once here and stored in _siteVisitId.
            _siteVisitId = _Global.SiteVisitId.Value;

            // Filling the radius items first lets SelectPlotRadius find the matching entry further
            // down.
            SetupComboBoxes();

            _grid.OnLoad();

            var source = new BindingSource() { DataSource = PlotMeasurement };

            _cbPlotSegment.Bind(source);
            _cbPartialPlotReason.Bind(source);

            _cbDataPresence.Bind(source);

            // PSP sites showing the current or establishment sequence pick the radius control by
            // plot shape. Any shape other than CI, SQ or RE keeps the designer defaults.
            if (IsPsp && SiteVisitSequence != SiteVisitSequence.Previous)
            {
                switch (PlotMeasurement.PlotShape)
                {
                    case "CI":
                        if (_DataGlobal.SitePurpose.IsPsp())
                        {
                            // If no radius has been set, it is taken from the previous visit's
                            // SmallTreeSubplotRadius, when that previous measurement exists.
                            if (!PlotMeasurement.PlotRadius.HasValue)
                            {
                                var pfh = _Global.PlotMeasurementNoCreate(PlotMeasurementType.SLTT, SiteVisitSequence.Previous);
                                if (pfh != null)
                                {
                                    PlotMeasurement.PlotRadius = pfh.SmallTreeSubplotRadius;
                                }
                            }
                        }
                        _cbRadius.Visible = _cbRadius.Enabled = true;
                        _tbPspRadius.Visible = _tbPspRadius.Enabled = false;
                        _lblRadius.Text = "Radius";
                        SelectPlotRadius();
                        break;

                    case "SQ":
                    case "RE":
                        // Builds text such as "10 x na" for length 10 with no width. The text box
                        // is then moved into the radius combo's place. SetEnabled later disables
                        // it.
                        _tbPspRadius.Text = $"{(PlotMeasurement.PlotLength == null ? "na" : PlotMeasurement.PlotLength.ToString())} x {(PlotMeasurement.PlotWidth == null ? "na" : PlotMeasurement.PlotWidth.ToString())}";
                        _lblRadius.Text = "L x W";
                        _tbPspRadius.Visible = _tbPspRadius.Enabled = true;
                        _tbPspRadius.Location = _cbRadius.Location;
                        _cbRadius.Visible = _cbRadius.Enabled = false;
                        break;
                }
            }
            else
            {
                _cbRadius.Visible = _cbRadius.Enabled = true;
                _tbPspRadius.Visible = _tbPspRadius.Enabled = false;
                SelectPlotRadius();
            }

            if (!_Global.IsCurrentSiteVisitEstablishment)
            {
                // Shows which sequence is on screen. Establishment visits hide this label.
                _lblToggleStatus.Text = "F10-Toggle : " + (SiteVisitSequence != SiteVisitSequence.Previous ? "Current" : "Previous");
            }
            else
            {
                _lblToggleStatus.Visible = false;
            }

            // SmallTreeTallyGridVms is cast to the concrete collection type that BindSource
            // expects.
            _grid.BindSource((IdSelfTrackingCollection<SmallTreeGridVm>)SmallTreeTallyGridVms);
            SetCurrentGridCellFocus();

            SetInitialRecordPosition(_InstanceId);

            SetupComments();

            // Clears the selection that binding and record positioning leave behind, then selects
            // the focus cell again.
            _grid.ClearSelection();
            SetCurrentGridCellFocus();

            // Resets _currentRow to 0 and sets which controls are enabled before the handlers are
            // attached.
            SetProtection();

            // These handlers are attached only now, so the programmatic radius selection and
            // binding above do not call them.
            _cbRadius.SelectedValueChanged += cbRadius_SelectedValueChanged;
            _btnF6.Click += btnF6_Click;
            _grid.CellEnter += grid_CellEnter;
            _cbDataPresence.SelectedIndexChanged += OnPlotMeasurementStatusSelectedIndexChanged;

            if (_tbPspRadius.Visible)
            {
                _grid.Focus();
                _tbPspRadius.Focus();
            }
        }

        /// <summary>
        /// Returns true, doing nothing, when collecting is blocked. Returns false while the PSP
        /// text box has focus, so the digit is typed there. When the current cell is not in the
        /// species column, the key moves to the species cell of the mapped row: digit 1 moves to
        /// row 2. A digit that maps to the current row moves nothing. The key is returned unhandled
        /// when the species column is current, so the digit reaches that cell.
        /// </summary>
        public bool OnNumberKey(int value)
        {
            if (!CanCollectGrid) { return true; }
            if (_tbPspRadius.Focused) { return false; }

            var canFocus = CanCollectGrid && _grid.CurrentCell.ColumnIndex != 1;
            if (canFocus)
            {
                var prevRow = _currentRow;

                _currentRow = DigitToRowNumber(value);
                if (prevRow != _currentRow)
                {
                    _grid.CurrentCell = _grid[1, _currentRow];
                }
            }

            return canFocus;
        }

        protected override bool OnNumPad0() => OnNumberKey(0);

        protected override bool OnNumPad1() => OnNumberKey(1);

        protected override bool OnNumPad2() => OnNumberKey(2);

        protected override bool OnNumPad3() => OnNumberKey(3);

        protected override bool OnNumPad4() => OnNumberKey(4);

        protected override bool OnNumPad5() => OnNumberKey(5);

        protected override bool OnNumPad6() => OnNumberKey(6);

        protected override bool OnNumPad7() => OnNumberKey(7);

        protected override bool OnNumPad8() => OnNumberKey(8);

        protected override bool OnNumPad9() => OnNumberKey(9);

        /// <summary>
        /// Deferred like the radius handler, so the enabled states are recomputed after the status
        /// change.
        /// </summary>
        private void OnPlotMeasurementStatusSelectedIndexChanged(object sender, EventArgs e)
        {
            BeginInvoke((Action)SetEnabled);
        }

        protected override void OnVisibleChanged(object sender, EventArgs e)
        {
            base.OnVisibleChanged(sender, e);
            SetCurrentGridCellFocus();
        }

        private void ProcessBtnF6()
        {
            // When collecting is blocked the sign does not change. Otherwise the button shows "+"
            // or "-" above "F6".
            if (!CanCollectGrid) return;
            _sign = _sign == 1 ? -1 : 1;
            _btnF6.Text = (_sign > 0 ? "+" : "-") + "\r\nF6";
        }

        private void ProcessBtnF7()
        {
            if (!CanCollectGrid) return;

            // F7 to F9 keep the current row and move only the column.
            SetCurrentGridCellFocus(_COL_F7);
        }

        private void ProcessBtnF8()
        {
            if (!CanCollectGrid) return;

            SetCurrentGridCellFocus(_COL_F8);
        }

        private void ProcessBtnF9()
        {
            if (!CanCollectGrid) return;

            SetCurrentGridCellFocus(_COL_F9);
        }

        /// <summary>
        /// Only an overrideCol greater than 0 replaces _currentColumn, so the default -1 keeps the
        /// last column that was entered. No cell is selected unless both the row and the column are
        /// inside the grid.
        /// </summary>
        private void SetCurrentGridCellFocus(int overrideCol = -1)
        {
            if (!CanCollectGrid) return;

            ActiveControl = _grid; //needed for keyboard entry to work

            var col = _currentColumn;

            var currentColumn = _grid.CurrentCell?.ColumnIndex ?? -1;

            if (overrideCol > 0) { col = overrideCol; }

            // A current cell in column 0 has its selection cleared before the cell moves.
            if (currentColumn == 0)
            {
                _grid.ClearSelection();
            }

            if (_currentRow >= 0 && _currentRow <= _grid.RowCount - 1 && col >= 0 && col < _grid.ColumnCount)
            {
                _grid.Focus();

                _grid.CurrentCell = _grid.Rows[_currentRow].Cells[col];
                _grid.CurrentCell.Selected = true;
            }
        }

        private void SetEnabled()
        {
            // A chained assignment, so the F6 button, _f4ToGrid and the grid all take the same
            // CanCollectGrid value. The PSP size box is always disabled.
            _btnF6.Enabled = _f4ToGrid = _grid.Enabled = CanCollectGrid;
            _cbPlotSegment.Enabled = _cbPartialPlotReason.Enabled = CanEnterPlotMeasurement;
            _tbPspRadius.Enabled = false;
        }

        private void SetInitialRecordPosition(Guid? valId)
        {
            // The guard tests _InstanceId, not valId. OnLoad passes _InstanceId, so both are the
            // same value there.
            if (_InstanceId == null || SmallTreeTallyGridVms == null) return;

            // A row Id that is not found gives -1, which fails the range check and leaves the
            // current cell as it is.
            var rowNum = SmallTreeTallyGridVms.IndexOf(x => x.Id == valId);

            if (rowNum >= 0 && rowNum <= _grid.RowCount - 1)
            {
                _grid.CurrentCell = _grid.Rows[rowNum].Cells[_COL_SPECIES];
            }
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The base metadata must be a SmallTreeTallyListViewMetadata, or this cast throws.
            _metadata = (SmallTreeTallyListViewMetadata)_Metadata;

            _btnF6.SetMetadata(_metadata.BtnF6);

            _cbPlotSegment.SetMetadata(_metadata.CbPlotSegment);
            _cbPartialPlotReason.SetMetadata(_metadata.CbPartialPlotReason);
            _lblRadius.SetMetadata(_metadata.LblPlotRadius);
            _lblPlotSize.SetMetadata(_metadata.LblPlotSize);
            _lblPlotType.SetMetadata(_metadata.LblPlotType);
            _lblEscape.SetMetadata(_metadata.LblEscape);
            _lblTitle.Text = _metadata.Label;
            _grid.SetMetadata(_metadata.SmallTreeTallyGrid);
            _lblDataPresence.SetMetadata(_metadata.MeasurementStatus);
            _cbDataPresence.SetMetadata(_metadata.MeasurementStatus);
            _cbRadius.SetMetadata(_metadata.CbPlotRadius);
        }

        /// <summary>
        /// When the grid can be used and has rows, an empty species in the first row puts focus on
        /// the species column; otherwise focus goes to the first count column, F7. When the grid
        /// cannot be used, focus goes to the data status combo.
        /// </summary>
        private void SetProtection()
        {
            SetEnabled();
            _currentRow = 0;

            if (CanCollectGrid && _grid.RowCount > 0)
            {
                if (_grid.Rows[0].Cells[1].Value?.ToString() == null || _grid.Rows[0].Cells[1].Value.ToString().Trim() == string.Empty)
                {
                    SetCurrentGridCellFocus(1);
                }
                else
                {
                    SetCurrentGridCellFocus(2);
                }
            }
            else
            {
                ActiveControl = _cbDataPresence; //needed for keyboard entry to work
                _cbDataPresence.Focus();
            }
        }

        private void SetupComboBoxes()
        {
            // The list is a blank entry at index 0, then the standard radii as "F2" text, then the
            // stored radius if it is not a standard one. A stored 3.1, for example, appends
            // "3.10".
            _cbRadius.Items.Clear();
            _cbRadius.Items.Add(string.Empty);
            TreeConstants.SmallTreeTallyRadii.ForEach(r => _cbRadius.Items.Add(r.ToString("F2")));
            if (PlotMeasurement.PlotRadius != null && !TreeConstants.SmallTreeTallyRadii.Any(r => r == PlotMeasurement.PlotRadius.Value))
            {
                _cbRadius.Items.Add(PlotMeasurement.PlotRadius.Value.ToString("F2"));
            }

            // The "BOUNDARY" code is left out of the partial-plot reasons.
            _cbPartialPlotReason.DataSource = new BindingSource { DataSource = _LookupCache.NullableValues("PartialPlotReason").Where(val => val != "BOUNDARY").ToList() };
        }

        private void SelectPlotRadius()
        {
            // A stored 2.5 is shown as the "2.52" entry. The float comparison is exact. A radius
            // with no matching item selects the blank entry at index 0.
            var plotRadius = (PlotMeasurement.PlotRadius == 2.5f ? (float?)2.52f : PlotMeasurement.PlotRadius)?.ToString("F2") ?? string.Empty;
            var radiusIndex = _cbRadius.Items.IndexOf(plotRadius);
            _cbRadius.SelectedIndex = radiusIndex < 0 ? 0 : radiusIndex;
        }

        private void SetupComments()
        {
            if(PlotMeasurement != null)
            {
                // Both the current and the previous plot measurements are passed, whichever
                // sequence this control is showing.
                CommentSources.Add(new CommentSource("Plot Measurement", _PLOT_MEASURE_BUTTON_LABEL, _Global.PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence.Current), _Global.PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence));
            }
        }

        #endregion Methods
    }
}
