/*
 * Runs the keyboard-driven small tree dot tally screen for one plot measurement of the shown visit
 * sequence. Each grid row holds a species and three counts; Enter adds the current sign (+1 or -1,
 * flipped by F6) to the count under the cursor, and never lets it go below zero. Digit keys jump
 * to a row through a fixed lookup table, and F7, F8 and F9 jump to the three count columns. The
 * data presence and radius controls decide, through SetEnabled, whether counting is allowed.
 * OnLoad must hook events, fill the radius list and bind every control before SetProtection reads
 * the bound values to enable controls and place focus.
 */
using System;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using System.Collections.ObjectModel;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.UI.Metadata;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Mobile.UI.Metadata.Site;
using SYDAFEN.Mobile.UI.Metadata.Site;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Forms.Comments;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    /// <summary>
    /// Issue 389:  Data Collection:  Site Level Screen Redesign: site tally/small tree dot tally
    /// </summary>
    public class FormSmallTreeTally : ToggleForm
    {
        #region private

        // Issue 483:  Redesign site level plot measurements - Small Tree
        private const int _COL_F7 = 2;
        #region Constants

        /// <summary>
        /// Grid column indexes. Columns 2 to 4 are the counts reached by F7, F8 and F9, and column
        /// 1 holds the species.
        /// </summary>
        private const int _COL_F8 = 3;
        private const int _COL_F9 = 4;
        private const int _COL_SPECIES = 1;
        private const int _INCREMENT = 1;
        /// <summary>
        /// Button caption for the plot measurement comment source added in SetupComments.
        /// </summary>
        private const string _PLOT_MEASURE_BUTTON_LABEL = "Plot Meas.";

        #endregion

        /// <summary>
        /// Maps a pressed digit, used as the index, to a grid row. For example, digit 4 reads index
        /// 4 and gives row 1.
        /// </summary>
        private readonly int[] _mapDigitToToRowNumber = {3, 2, 6, 9, 1, 5, 8, 0, 4, 7};
        /// <summary>
        /// Cleared by OnPspRadiusChanged so the next OnNumberKey call only resets it, without
        /// moving rows.
        /// </summary>
        private bool _allowOnNumberKey = true;
        /// <summary>
        /// Stays -1 until grid_CellEnter first runs. With no column override,
        /// SetCurrentGridCellFocus then sends focus to the data presence combo.
        /// </summary>
        private int _currentColumn = -1;
        private int _currentRow;
        /// <summary>
        /// Copy of CanCollectGrid, refreshed by SetEnabled. It gates Enter counting and digit
        /// navigation.
        /// </summary>
        private bool _entryEnabled;
        /// <summary>
        /// Decides which way F4 moves focus next. SetEnabled resets it to CanCollectGrid, so when
        /// the grid is usable the first F4 goes to the radius combo.
        /// </summary>
        private bool _f4ToGrid;
        /// <summary>
        /// Lazily filled cache for IsPsp. Once set, it is never recomputed for the life of the
        /// form.
        /// </summary>
        private bool? _isPsp;

        /// <summary>
        /// Amount Enter adds to a count. It is only ever 1 or -1.
        /// </summary>
        private int _sign = 1;

        private System.ComponentModel.IContainer components;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblTooltip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotType;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblEscape;
        private SYDAFEN.Common.UI.Labels.BaseLabel _lblToggleStatus;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbPartialPlotReason;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbPlotSegment;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotSize;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblRadius;
        private SYDAFEN.Common.Grid.Site.SmallTreeTallyVmGrid _grid;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnF6;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbDataPresence;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPspRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDataPresence;

        private bool CanCollectGrid
        {
            get
            {
                // The grid is collectable only when the status text is exactly "Collected" and a
                // plot size is present. Square and rectangular PSP plots on the current visit check
                // the length-by-width text box, and all others check the radius combo.
                return (_cbDataPresence.Text == "Collected") &&
                       (IsPsp && SiteVisitSequence != Common.Domain.Enum.SiteVisitSequence.Previous &&
                        (PlotMeasurement.PlotShape == "SQ" || PlotMeasurement.PlotShape == "RE")
                            ? !string.IsNullOrEmpty(_tbPspRadius.Text)
                            : !string.IsNullOrEmpty(_cbRadius.Text));
            }
        }

        /// <summary>
        /// Plot fields stay editable when the grid is collectable, or when the data presence combo
        /// has a selection other than "Not Collected". For example, "Collected" with no radius yet
        /// is not collectable, but the radius can still be entered.
        /// </summary>
        private bool CanEnterPlotMeasurement
        {
            get
            {
                return CanCollectGrid ||
                       !(_cbDataPresence.SelectedValue == null || _cbDataPresence.Text == "Not Collected");
            }
        }

        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get { return "Small Tree Dot Tally Comments"; }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            // Lists the id of every grid row followed by the id of the plot measurement itself.
            get
            {
                var ids = new List<Guid>();
                SmallTreeTallyGridVms.ForEach(gridVm => ids.Add(gridVm.Id));
                ids.Add(PlotMeasurement.Id);
                return ids;
            }
        }

        protected override bool IsDirty
        {
            // The form counts as changed when either the plot measurement or its grid row
            // collection reports MustSave. A null collection counts as unchanged.
            get
            {
                return PlotMeasurement.MustSave ||
                    ((SmallTreeTallyGridVms != null) && SmallTreeTallyGridVms.MustSave);
            }
        }

        private bool IsPsp
        {
            get {
                // The first read stores the answer. A missing data global stores false.
                return (bool) (_isPsp ?? (_isPsp = _DataGlobal != null && _DataGlobal.SitePurpose.IsPsp()));
            }
        }

        private PlotMeasurement PlotMeasurement
        {
            // Looked up again on every access for the SLTT type and this form's visit sequence,
            // rather than held in a field.
            get
            {
                return _Global.PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence);
            }
        }

        private IIdSelfTrackingCollection<SmallTreeGridVm> SmallTreeTallyGridVms
        {
            get { return PlotMeasurement.SmallTreeGridVms; }
        }

        public override string View
        {
            get { return "Small Tree Dot Tally"; }
        }
        #endregion

        #region Methods

        #region public

        /// <summary>
        /// Empty constructor for use by the designer
        /// </summary>
        public FormSmallTreeTally()
        {
            // Builds the controls for the designer. The full constructor below leaves control
            // creation to Initialize.
            InitializeComponent();
        }

        /// <summary>
        ///     Default constructor
        /// </summary>
        public FormSmallTreeTally(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
                                  SYDAFEN.Common.Processor.Data.IGlobal global, IWaitCursor waitCursor,
                                  IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache,
                                  IViewMetadataProvider viewMetadataProvider, IActiveView activeView,
                                  IUndo undo, IViewMappingProvider viewMappingProvider,
                                  ViewInfo viewInfo, ValidationResult validationResult,
                                  SiteVisitSequence? siteVisitSequence) : base(
                                                                               domainProcessor, dataGlobal, global,
                                                                               waitCursor, toolTip, validator,
                                                                               lookupCache, viewMetadataProvider,
                                                                               activeView, undo, viewMappingProvider,
                                                                               viewInfo, validationResult,
                                                                               siteVisitSequence) {}

        #endregion

        #region protected

        /// <summary>
        ///     Initializes everything
        /// </summary>
        protected override void Initialize()
        {
            // Controls are created before base initialization runs.
            InitializeComponent();

            base.Initialize();
        }

        protected override bool OnD0()
        {
            return OnNumberKey(0);
        }

        protected override bool OnD1()
        {
            return OnNumberKey(1);
        }

        protected override bool OnD2()
        {
            return OnNumberKey(2);
        }

        protected override bool OnD3()
        {
            return OnNumberKey(3);
        }

        protected override bool OnD4()
        {
            return OnNumberKey(4);
        }

        protected override bool OnD5()
        {
            return OnNumberKey(5);
        }

        protected override bool OnD6()
        {
            return OnNumberKey(6);
        }

        protected override bool OnD7()
        {
            return OnNumberKey(7);
        }

        protected override bool OnD8()
        {
            return OnNumberKey(8);
        }

        protected override bool OnD9()
        {
            return OnNumberKey(9);
        }

        protected override bool OnEnterKey()
        {
            // Counting is only attempted when the grid is editable and holds focus. Any other
            // Enter goes straight to the base handling.
            var retVal = !_grid.ReadOnly && _grid.Focused;
            if (retVal)
            {
                // Counting needs entry enabled, a row inside the grid and the cursor on one of the
                // three count columns.
                retVal = (_entryEnabled && _currentRow >= 0 && _currentRow < _grid.RowCount) &&
                         (_currentColumn >= _COL_F7 && _currentColumn <= _COL_F9);
                if (retVal)
                {
                    var speciesVal = _grid[_COL_SPECIES, _currentRow].Value != null
                                         ? (_grid[_COL_SPECIES, _currentRow]).ToString().Trim()
                                         : string.Empty;
                    if (speciesVal != string.Empty)
                    {
                        var cell = _grid[_currentColumn, _currentRow];
                        // An empty cell counts as 0. For example, an empty cell with sign -1 gives
                        // -1, which is stored as 0, and a 3 with sign +1 becomes 4.
                        int cur = (int?) cell.Value ?? 0;
                        cur += _sign;

                        // The new count is written to the row's bound SmallTreeGridVm property for
                        // that column, not to the grid cell.
                        if (_currentColumn == _COL_F7)
                            (cell.OwningRow.DataBoundItem as SmallTreeGridVm).TreeCount1 = Math.Max(0, cur);
                        else if (_currentColumn == _COL_F8)
                            (cell.OwningRow.DataBoundItem as SmallTreeGridVm).TreeCount2 = Math.Max(0, cur);
                        else if (_currentColumn == _COL_F9)
                            (cell.OwningRow.DataBoundItem as SmallTreeGridVm).TreeCount3 = Math.Max(0, cur);
                    }
                    else
                    {
                        _ToolTip.Set("Species must be set before adding counts.", ErrorType.Warning);
                    }
                }
                else
                {
                    // Warns only when entry is disabled. A cursor outside the count columns falls
                    // through to the base Enter handling without a message.
                    if (!_entryEnabled)
                    {
                        _ToolTip.Set("The plot radius must be set before small trees can be tallied.",
                                     ErrorType.Warning);
                    }

                    retVal = base.OnEnterKey();
                }
            }
            else
            {
                retVal = base.OnEnterKey();
            }
            return retVal;
            
        }

        protected override bool OnEsc()
        {
            // Always reports Esc as handled after leaving for the home screen or the validation
            // results.
            base.OnEsc();
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        protected override bool OnF1()
        {
            // F1 is consumed here without calling the base handler when the site visit is not an
            // establishment visit and this form is not showing the previous sequence. Otherwise
            // the base handler decides.
            bool retVal = !_Global.IsCurrentSiteVisitEstablishment && SiteVisitSequence != Common.Domain.Enum.SiteVisitSequence.Previous;

            if (!retVal)
            {
                retVal = base.OnF1();
            }

            return retVal;
        }

        /// <summary>
        /// The F4 to F9 handlers always report the key as handled, even when their action does
        /// nothing.
        /// </summary>
        protected override bool OnF4()
        {
            ProcessBtnF4();
            return true;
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
            // PreOnLoad and PostOnLoad bracket the whole load sequence.
            this.PreOnLoad();
            base.OnLoad(sender, e);

            // The grid receives the plot measurement before its rows are bound further down.
            _grid.PlotMeasurement = PlotMeasurement;

            // These handlers re-run SetEnabled, record the grid cursor position and flip the sign
            // when the F6 button is clicked.
            _cbRadius.SelectedValueChanged += cbRadius_SelectedValueChanged;
            _btnF6.Click += btnF6_Click;
            _grid.CellEnter += grid_CellEnter;
            _cbDataPresence.SelectedIndexChanged += _cbDataPresence_SelectedIndexChanged;

            // Fills the radius items before binding, so the bound radius already has a matching
            // list entry to select.
            SetupComboBoxes();
            // One binding source over the plot measurement is shared by the radius, segment,
            // partial plot reason and data presence controls.
            var bs = new BindingSource
            {
                DataSource = PlotMeasurement
            };

            // On the current visit of a PSP plot, the plot shape picks the size control.
            if (IsPsp && SiteVisitSequence != Common.Domain.Enum.SiteVisitSequence.Previous)
            {
                switch (PlotMeasurement.PlotShape)
                {
                    case "SQ":
                    case "RE":
                        // Missing sides print as "na". For example, a length of 10 with no width
                        // shows "10 x na".
                        _tbPspRadius.Text = string.Format(
                            "{0} x {1}",
                            PlotMeasurement.PlotLength.HasValue ? PlotMeasurement.PlotLength.ToString() : "na",
                            PlotMeasurement.PlotWidth.HasValue ? PlotMeasurement.PlotWidth.ToString() : "na"
                        );
                        _lblRadius.Text = ("L x W");
                        _tbPspRadius.Visible = _tbPspRadius.Enabled = true;
                        // The text box takes the radius combo's position, and the combo is hidden,
                        // so they share one spot.
                        _tbPspRadius.Location = _cbRadius.Location;
                        _cbRadius.Visible = _cbRadius.Enabled = false;
                        break;
                    case "CI":
                        // An empty circular radius is filled from the previous visit's small tree
                        // subplot radius, when a previous SLTT measurement exists. Lookup uses the
                        // NoCreate call.
                        if(!PlotMeasurement.PlotRadius.HasValue){
                            var prev = _Global.PlotMeasurementNoCreate(
                                PlotMeasurementType.SLTT, 
                                SiteVisitSequence.Previous
                            );
                            if (prev != null) {
                                PlotMeasurement.PlotRadius = prev.SmallTreeSubplotRadius;
                            }
                        }
                        _cbRadius.Visible = _cbRadius.Enabled = true;
                        _tbPspRadius.Visible = _tbPspRadius.Enabled = false;
                        _lblRadius.Text = "Radius";
                        _cbRadius.Bind(bs);
                        break;
                }
            }
            else
            {
                _cbRadius.Visible = _cbRadius.Enabled = true;
                _tbPspRadius.Visible = _tbPspRadius.Enabled = false;

                // The non-PSP and previous-visit paths bind the radius combo here, as does the
                // circular PSP case above.
                _cbRadius.Bind(bs);
            }

            _cbPlotSegment.Bind(bs);
            _cbPartialPlotReason.Bind(bs);
            _cbDataPresence.Bind(bs);
            // The grid binds to the collection cast to its concrete IdSelfTrackingCollection type.
            _grid.BindSource((IdSelfTrackingCollection<SmallTreeGridVm>) SmallTreeTallyGridVms);
            // Moves the cursor to the row whose id matches the instance the form was opened for.
            SetInitialRecordPosition(_InstanceId);
            SetupComments();
            _grid.ClearSelection();
            // Passing -1 gives no column override, so the column recorded by grid_CellEnter is
            // used.
            SetCurrentGridCellFocus(-1);
            if (!_Global.IsCurrentSiteVisitEstablishment)
            {
                // Shows which sequence F10 is toggled to. On an establishment visit the label is
                // hidden.
                _lblToggleStatus.Text = "F10-Toggle : " + (SiteVisitSequence == Common.Domain.Enum.SiteVisitSequence.Current ? "Current" : "Previous");
            }
            else
            {
                _lblToggleStatus.Visible = false;
            }
            // Runs last, so enablement and focus are based on the values just bound.
            SetProtection();

            this.PostOnLoad();
        }

        protected override bool OnNumPad0()
        {
            return OnNumberKey(0);
        }

        protected override bool OnNumPad1()
        {
            return OnNumberKey(1);
        }

        protected override bool OnNumPad2()
        {
            return OnNumberKey(2);
        }

        protected override bool OnNumPad3()
        {
            return OnNumberKey(3);
        }

        protected override bool OnNumPad4()
        {
            return OnNumberKey(4);
        }

        protected override bool OnNumPad5()
        {
            return OnNumberKey(5);
        }

        protected override bool OnNumPad6()
        {
            return OnNumberKey(6);
        }

        protected override bool OnNumPad7()
        {
            return OnNumberKey(7);
        }

        protected override bool OnNumPad8()
        {
            return OnNumberKey(8);
        }

        protected override bool OnNumPad9()
        {
            return OnNumberKey(9);
        }

        private int DigitoToRowNumber(int digit)
        {
            // Digits outside 0 to 9 land in the catch and give row 0.
            int retVal = 0;

            try
            {
                retVal = _mapDigitToToRowNumber[digit];
            }
            catch
            {
                retVal = 0;
            }
            return retVal;
        }

        public bool OnNumberKey(int value)
        {
            // The return value starts as the entry flag. It becomes false when the cursor is on
            // the species column, so that digit is not consumed here.
            var retVal = _entryEnabled;
            // When the flag was cleared, this call only restores it and returns the entry flag
            // unchanged.
            if (_allowOnNumberKey)
            {
                if (retVal)
                {
                    var cell = _grid.CurrentCell;
                    if (cell != null)
                    {
                        var columnIndex = cell.ColumnIndex;
                        retVal = (columnIndex != _COL_SPECIES);
                        if (retVal)
                        {
                            var priorRow = _currentRow;
                            // The row comes from the lookup table, and the cursor moves to that
                            // row's species cell only when the row actually changes. Setting
                            // CurrentCell raises CellEnter, which records the new position again.
                            _currentRow = DigitoToRowNumber(value);

                            if (priorRow != _currentRow)
                            {
                                _grid.CurrentCell = _grid[_COL_SPECIES, _currentRow];
                            }
                        }
                    }


                }
            }
            else
            {
                _allowOnNumberKey = true;
            }

            return retVal;
        }

        private void OnPspRadiusChanged(object sender, EventArgs e)
        {
            // SetEnabled is posted with BeginInvoke so it runs after the current event finishes.
            // The number key flag is then cleared.
            BeginInvoke(new Action(SetEnabled));
            _allowOnNumberKey = false;
        }

        protected override bool OnSave()
        {
            // Saving and validating are passed to the global SLTT plot measurement calls with a
            // null second argument.
            return _Global.SavePlotMeasurement(PlotMeasurementType.SLTT, null);

        }

        protected override bool OnValidate()
        {
            return _Global.ValidatePlotMeasurement(PlotMeasurementType.SLTT, null);
        }

        private void ProcessBtnF4()
        {
            if (_f4ToGrid)
            {
                // Alternates focus between the radius combo and the grid on each F4.
                _cbRadius.Focus();
                _f4ToGrid = false;
            }
            else
            {
                _grid.Focus();
                _f4ToGrid = true;
            }
        }

        private void ProcessBtnF6()
        {
            // Flips the sign between 1 and -1, and the button caption shows "+" or "-" above "F6".
            _sign = _sign == 1 ? -1 : 1;
            _btnF6.Text = (_sign > 0 ? "+" : "-") + "\r\nF6";
        }

        private void ProcessBtnF7()
        {
            // Each F7 to F9 jump does nothing unless the grid is collectable. It keeps the current
            // row and changes only the column.
            if (CanCollectGrid)
            {
                SetCurrentGridCellFocus(_COL_F7);
            }
        }

        private void ProcessBtnF8()
        {
            if (CanCollectGrid)
            {
                SetCurrentGridCellFocus(_COL_F8);
            }
        }

        private void ProcessBtnF9()
        {
            if (CanCollectGrid)
            {
                SetCurrentGridCellFocus(_COL_F9);
            }
        }

        private void SetCurrentGridCellFocus(int overrideCol)
        {
            // With no grid rows, focus is posted to the data presence combo.
            if (SmallTreeTallyGridVms.Any())
            {
                var currentColumn = _currentColumn;
                var currentCell = _grid.CurrentCell != null ? _grid.CurrentCell.ColumnIndex : -1;

                // Only a positive override replaces the remembered column, so -1 and 0 keep it.
                // For example, F8 passes 3, which moves the cursor to column 3 of the current row.
                if (overrideCol > 0) currentColumn = overrideCol;
                if (currentCell == _COL_SPECIES)
                {
                    _grid.ClearSelection();
                }

                // Needs a row inside the grid and a known column. Otherwise focus is posted to the
                // data presence combo instead.
                if (_currentRow >= 0 && _currentRow <= _grid.RowCount - 1 && currentColumn >= 0)
                {
                    _grid.Focus();
                    _grid.CurrentCell = _grid[currentColumn, _currentRow];
                }
                else
                {
                    BeginInvoke(new Action(delegate
                    {
                        _cbDataPresence.Focus();
                    }));
                }
            }
            else
            {
                BeginInvoke(new Action(delegate
                {
                    _cbDataPresence.Focus();
                }));
            }
        }

        private void SetEnabled()
        {
            // Chained assignment: the entry flag, the F4 direction, the F6 button and the grid all
            // take the CanCollectGrid result.
            _entryEnabled = _f4ToGrid = _btnF6.Enabled = _grid.Enabled = CanCollectGrid;
            // The plot size fields, including whichever radius control is hidden, follow
            // CanEnterPlotMeasurement.
            _cbPlotSegment.Enabled = _cbPartialPlotReason.Enabled = _tbPspRadius.Enabled =  _cbRadius.Enabled = CanEnterPlotMeasurement;
        }

        private void SetInitialRecordPosition(Guid? valId)
        {
            // Only acts when an instance id was given. It selects the matching row's species cell
            // if that index lies inside the grid.
            if (_InstanceId.HasValue &&
                SmallTreeTallyGridVms != null)
            {
                var idx =
                    SmallTreeTallyGridVms.IndexOf(x => (x.Id == valId));

                if (idx >= 0 && idx <= (_grid.RowCount - 1))
                {
                    _grid.CurrentCell = _grid[_COL_SPECIES, idx];
                }
            }
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast assumes the metadata belongs to this form's own metadata type. The data
            // presence label and combo share the MeasurementStatus entry.
            var metadata = (FormSmallTreeTallyMetadata) _Metadata;

            _btnF6.SetMetadata(metadata.BtnF6);
            _cbPlotSegment.SetMetadata(metadata.CbPlotSegment);
            _cbPartialPlotReason.SetMetadata(metadata.CbPartialPlotReason);
            _lblRadius.SetMetadata(metadata.LblPlotRadius);
            _lblPlotSize.SetMetadata(metadata.LblPlotSize);
            _lblPlotType.SetMetadata(metadata.LblPlotType);
            _lblEscape.SetMetadata(metadata.LblEscape);
            _lblDataPresence.SetMetadata(metadata.MeasurementStatus);
            _cbDataPresence.SetMetadata(metadata.MeasurementStatus);
            _grid.SetMetadata(metadata.SmallTreeTallyGrid);
            _cbRadius.SetMetadata(metadata.CbPlotRadius);
        }

        private void SetProtection()
        {
            // SetEnabled runs first so the entry flag checked below is current.
            SetEnabled();

            // Protection always restarts at row 0.
            _currentRow = 0;

            if (_entryEnabled && _grid.RowCount >= 1)
            {
                // An empty species in row 0 puts focus on the species column, and a filled one
                // puts it on the first count column.
                var val = _grid[_COL_SPECIES , 0].Value != null ? _grid[_COL_SPECIES, 0].Value.ToString() : null;
                if (val == null || val.Trim() == string.Empty)
                {
                    // Species has not been set
                    SetCurrentGridCellFocus(_COL_SPECIES);
                }
                else
                {
                    // Assume all species are set - give focus to the counts
                    SetCurrentGridCellFocus(_COL_F7);
                }
            }
            else
            {
                // When counting is disabled or there are no rows, focus goes to the radius combo.
                _cbRadius.Focus();
            }
        }

        private void SetupComboBoxes()
        {
            // The leading empty entry lets the radius be left unset.
            _cbRadius.Items.Clear();
            _cbRadius.Items.Add(string.Empty);
            TreeConstants.SmallTreeTallyRadii.ForEach(r => _cbRadius.Items.Add(r.ToString("F2")));

            // A stored radius that is not a standard one is appended in the same "F2" format, so
            // the bound value still has a matching item.
            if (PlotMeasurement.PlotRadius.HasValue && !TreeConstants.SmallTreeTallyRadii.Any(r => r == PlotMeasurement.PlotRadius.Value))
            {
                _cbRadius.Items.Add(PlotMeasurement.PlotRadius.Value.ToString("F2"));
            }

            // Exclude Boundary for Small Tree
            _cbPartialPlotReason.DataSource = new BindingSource
            {
                DataSource = _LookupCache.NullableValues("PartialPlotReason").Where(val => val != "BOUNDARY").ToList()
            };
        }

        private void SetupComments()
        {
            if (PlotMeasurement != null)
            {
                // The comment source carries both the previous and the current SLTT measurements,
                // along with this form's visit sequence.
                CommentSources.Add(new CommentSource("Plot Measurement",
                                                     _PLOT_MEASURE_BUTTON_LABEL,
                                                     _Global.PlotMeasurement(
                                                         PlotMeasurementType.SLTT, SiteVisitSequence.Previous),
                                                     _Global.PlotMeasurement(
                                                         PlotMeasurementType.SLTT, SiteVisitSequence.Current),
                                                     string.Empty,0, SiteVisitSequence));

            }
        }

        private void _cbDataPresence_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetEnabled();
        }

        private void btnF6_Click(object sender, EventArgs e)
        {
            // Focus returns to the grid after a click, because Enter only counts while the grid is
            // focused.
            ProcessBtnF6();
            if (CanCollectGrid)
            {
                _grid.Focus();
                if (_grid.CurrentCell != null) _grid.CurrentCell.Selected = true;
            }
        }

        private void cbRadius_SelectedValueChanged(object sender, EventArgs e)
        {
            SetEnabled();
        }

        private void grid_CellEnter(object sender, Grid.Events.Arguments.DataGridViewCellEventArgs e)
        {
            // These stored positions are what Enter, F7 to F9 and digit navigation use.
            _currentColumn = e.ColumnIndex;
            _currentRow = e.RowIndex;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container before the base dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out every control on the 640 by 480 form. The grid's BeginInit and
        /// EndInit calls bracket the layout. OnLoad rebinds the radius, segment, partial reason and
        /// data presence controls, and replaces the radius text for square and rectangular PSP
        /// plots.
        /// </summary>
        private void InitializeComponent()
        {
            _lblTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            _lblPlotType = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbPartialPlotReason = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            _cbPlotSegment = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            _lblPlotSize = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbRadius = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _lblRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _grid = new SYDAFEN.Common.Grid.Site.SmallTreeTallyVmGrid();
            _lblEscape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblToggleStatus = new SYDAFEN.Common.UI.Labels.BaseLabel();
            _btnF6 = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            _cbDataPresence = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            _tbPspRadius = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            _lblDataPresence = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize) _grid).BeginInit();
            SuspendLayout();
            // 
            // _lblTooltip
            // 
            _lblTooltip.BackColor = System.Drawing.Color.Black;
            _lblTooltip.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _lblTooltip.ForeColor = System.Drawing.Color.White;
            _lblTooltip.Location = new System.Drawing.Point(0, 0);
            _lblTooltip.Name = "_lblTooltip";
            _lblTooltip.Size = new System.Drawing.Size(640, 28);
            // 
            // _lblPlotType
            // 
            _lblPlotType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            _lblPlotType.Location = new System.Drawing.Point(490, 251);
            _lblPlotType.Name = "_lblPlotType";
            _lblPlotType.Size = new System.Drawing.Size(110, 28);
            _lblPlotType.Text = "Plot Type";
            // 
            // _cbPartialPlotReason
            // 
            _cbPartialPlotReason.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            _cbPartialPlotReason.Location = new System.Drawing.Point(490, 285);
            _cbPartialPlotReason.Name = "_cbPartialPlotReason";
            _cbPartialPlotReason.Size = new System.Drawing.Size(147, 38);
            _cbPartialPlotReason.TabIndex = 5;
            // 
            // _cbPlotSegment
            // 
            _cbPlotSegment.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            _cbPlotSegment.Location = new System.Drawing.Point(547, 200);
            _cbPlotSegment.Name = "_cbPlotSegment";
            _cbPlotSegment.Size = new System.Drawing.Size(88, 38);
            _cbPlotSegment.TabIndex = 4;
            // 
            // _lblPlotSize
            // 
            _lblPlotSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            _lblPlotSize.Location = new System.Drawing.Point(438, 203);
            _lblPlotSize.Name = "_lblPlotSize";
            _lblPlotSize.Size = new System.Drawing.Size(100, 28);
            _lblPlotSize.Text = "Size:";
            _lblPlotSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbRadius
            // 
            _cbRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            _cbRadius.Location = new System.Drawing.Point(546, 150);
            _cbRadius.Name = "_cbRadius";
            _cbRadius.Size = new System.Drawing.Size(89, 38);
            _cbRadius.TabIndex = 3;
            // 
            // _lblRadius
            // 
            _lblRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            _lblRadius.Location = new System.Drawing.Point(454, 150);
            _lblRadius.Name = "_lblRadius";
            _lblRadius.Size = new System.Drawing.Size(89, 28);
            _lblRadius.Text = "Radius:";
            _lblRadius.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _grid
            // 
            _grid.AllowF4 = false;
            _grid.AllowFocus = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AutoGenerateColumns = false;
            _grid.AutoSize = false;
            _grid.AutoSizeColumnsMode = 0;
            _grid.BackColor = System.Drawing.Color.Black;
            _grid.BorderPen = null;
            _grid.CannotAddRows = false;
            _grid.CellPaintingHandled = false;
            _grid.ColumnHeadersDefaultCellStyle = null;
            _grid.ColumnHeadersHeight = 0;
            _grid.ContextMenuShowing = false;
            _grid.CurrentCell = null;
            _grid.CurrentSection = null;
            _grid.DividerPen = null;
            _grid.FirstViewRow = null;
            _grid.GotFocusThroughMouseClick = false;
            _grid.Initialized = false;
            _grid.InsertingRow = false;
            _grid.Location = new System.Drawing.Point(3, 40);
            _grid.MaxNumRowsInView = 0;
            _grid.MaxScrollingPanelColumnIndex = 0;
            _grid.Name = "_grid";
            _grid.ReadOnly = false;
            _grid.RowHeadersVisible = false;
            _grid.RowHeight = 35;
            _grid.ScrollBars = ScrollBars.Both;
            _grid.ShowToolTips = false;
            _grid.Size = new System.Drawing.Size(437, 380);
            _grid.StringFormat = null;
            _grid.TabIndex = 0;
            _grid.TurboMode = false;
            _grid.Undoing = false;
            // 
            // _lblEscape
            // 
            _lblEscape.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            _lblEscape.Location = new System.Drawing.Point(3, 420);
            _lblEscape.Name = "_lblEscape";
            _lblEscape.Size = new System.Drawing.Size(437, 28);
            _lblEscape.Text = "Press Enter to Count, Press ESC to exit.";
            // 
            // _lblToggleStatus
            // 
            _lblToggleStatus.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            _lblToggleStatus.Location = new System.Drawing.Point(3, 448);
            _lblToggleStatus.Name = "_lblEscape";
            _lblToggleStatus.Size = new System.Drawing.Size(437, 28);
            _lblToggleStatus.Text = "F10-Toggle : Previous";
            // 
            // _btnF6
            // 
            _btnF6.Location = new System.Drawing.Point(546, 409);
            _btnF6.Name = "_btnF6";
            _btnF6.Size = new System.Drawing.Size(89, 68);
            _btnF6.TabIndex = 8;
            _btnF6.Text = "+ F6";
            // 
            // _cbDataPresence
            // 
            _cbDataPresence.Location = new System.Drawing.Point(505, 51);
            _cbDataPresence.Name = "_cbDataPresence";
            _cbDataPresence.Size = new System.Drawing.Size(140, 30);
            _cbDataPresence.TabIndex = 1;
            _cbDataPresence.Text = "checkBox1";
            // 
            // _tbPspRadius
            // 
            _tbPspRadius.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            _tbPspRadius.Location = new System.Drawing.Point(360, 183);
            _tbPspRadius.Name = "_tbPspRadius";
            _tbPspRadius.Size = new System.Drawing.Size(75, 30);
            _tbPspRadius.TabIndex = 41;
            _tbPspRadius.Text = "25.00";
            // 
            // _lblDataPresence
            // 
            _lblDataPresence.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            _lblDataPresence.Location = new System.Drawing.Point(417, 52);
            _lblDataPresence.Name = "_lblDataPresence";
            _lblDataPresence.Size = new System.Drawing.Size(89, 28);
            _lblDataPresence.Text = "Data:";
            _lblDataPresence.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FormSmallTreeTally
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new System.Drawing.Size(640, 480);
            Controls.Add(_lblDataPresence);
            Controls.Add(_tbPspRadius);
            Controls.Add(_cbDataPresence);
            Controls.Add(_btnF6);
            Controls.Add(_grid);
            Controls.Add(_cbRadius);
            Controls.Add(_lblRadius);
            Controls.Add(_cbPartialPlotReason);
            Controls.Add(_cbPlotSegment);
            Controls.Add(_lblPlotSize);
            Controls.Add(_lblPlotType);
            Controls.Add(_lblEscape);
            Controls.Add(_lblToggleStatus);
            Controls.Add(_lblTooltip);
            FormBorderStyle = FormBorderStyle.None;
            Location = new System.Drawing.Point(0, 52);
            Name = "FormSmallTreeTally";
            ((System.ComponentModel.ISupportInitialize) _grid).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
