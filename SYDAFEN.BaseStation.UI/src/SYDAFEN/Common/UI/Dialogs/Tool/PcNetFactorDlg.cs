/*
 * Edits the list of volume deductions for one log assessment and keeps the log's percent sound in
 * step with it. On load, UpdateData parses LogAssessment.Defects into list rows whose Tag holds a
 * NetFactorItem, and closing with Esc serializes those rows back. Selecting a row runs
 * ConfigureInputForDefect, which shows only the argument boxes that deduction type uses. Typing in
 * them runs CanSetDeduction, and Update asks IDefectCalculator for the row's new percent. Add,
 * Update, Delete and reset each end in CalculateTotalNetFactor, which turns the sum of row
 * percents into the net factor and 100 minus it into PercentSound. The handlers pass shared state
 * between them: the current row, the _inSetMetadata flag and the TextChanged subscriptions.
 */
namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.Tool;
    using SYDAFEN.Common.Processor.View.Core;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
    using SYDAFEN.Common.UI.Buttons;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Extensions;
    using SYDAFEN.Common.UI.Labels;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.UI.Dialogs.Core;

    public partial class PcNetFactorDlg : MetadataDialog, INetFactorDlg
    {
        /// <summary>
        /// Maps each VolumeDeductionType's ToName() text to its enum value and is filled in the
        /// constructor. Row texts and context-menu entries come from these keys, so every lookup by
        /// row text depends on the row having been created with ToName().
        /// </summary>
        private readonly Dictionary<string, VolumeDeductionType> _deductionTypeMap;
        private readonly IDefectCalculator _defectCalculator;
        /// <summary>
        /// The row whose arguments the boxes currently show. OnDeductionSelected sets it, and
        /// Delete and reset clear it. Update and Cancel read it, and Update needs it to be set.
        /// </summary>
        private ListViewItem _selectedDeductionItem;
        /// <summary>
        /// A one-shot timer that re-attaches the TextChanged handlers 200 ms after a selection. It
        /// is replaced on each selection and disposed in Dispose.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// While true, OnArgTextChanged returns at once, so text written by code, such as reloaded
        /// stored arguments, does not count as user editing.
        /// </summary>
        private bool _inSetMetadata;

        /// <summary>
        /// Initializes a new instance of the <see cref="PcNetFactorDlg"/> class.
        /// </summary>
        public PcNetFactorDlg()
        {
            // Builds the controls only. The deduction map, the calculator and LogAssessment stay
            // unset, so any handler that uses them would meet null values on an instance made this
            // way.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PcNetFactorDlg"/> class.
        /// </summary>
        /// <param name="domainProcessor">The domain processor.</param>
        /// <param name="dataGlobal"> The data global.</param>
        /// <param name="global">The global.</param>
        /// <param name="waitCursor">The wait cursor.</param>
        /// <param name="toolTipChange">The Tooltip Change.</param>
        /// <param name="lookupCache">The lookup cache.</param>
        /// <param name="activeView">The active view.</param>
        /// <param name="viewMetadataProvider">The View Metadata Provider.</param>
        /// <param name="defectCalculator">The defect calculator.</param>
        /// <param name="logAssessment">The log.</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        public PcNetFactorDlg(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTipChange,
            ILookupCache lookupCache,
            IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider,
            IDefectCalculator defectCalculator,
            LogAssessment logAssessment,
            bool isReadOnly)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            _defectCalculator = defectCalculator;
            // GetValues uses BlindConk only for its type, so the map gets one entry per enum
            // member. ToDictionary throws if two members share a ToName() text.
            _deductionTypeMap = GetValues(VolumeDeductionType.BlindConk)
                .Cast<VolumeDeductionType>()
                .ToDictionary(item => item.ToName(), item => item);
            // Held by reference. PercentSound is written into it on every total recalculation, but
            // Defects is written only when the dialog closes with Esc.
            LogAssessment = logAssessment;
            IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The timer is disabled before disposal so no further tick fires, and the field is
            // cleared.
            if (disposing && _timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
                _timer = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the arg1.
        /// </summary>
        private float? Arg1
        {
            get
            {
                // Arg1 to Arg4 read their box again on each access, so every use parses the
                // current text. Empty or unparsable text gives null.
                return GetArg(_tbArg1);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [arg1 is valid].
        /// </summary>
        /// <value><c>true</c> if [arg1 is valid]; otherwise, <c>false</c>.</value>
        private bool Arg1IsValid
        {
            // Valid means the box is visible and its text parses to a value greater than zero.
            // Text 0 or -3 fails and 2.5 passes. A box hidden for the current deduction type is
            // never valid.
            get { return ArgIsValid(_tbArg1, Arg1); }
        }

        /// <summary>
        /// Gets the arg2.
        /// </summary>
        private float? Arg2
        {
            get
            {
                return GetArg(_tbArg2);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [arg2 is valid].
        /// </summary>
        /// <value><c>true</c> if [arg2 is valid]; otherwise, <c>false</c>.</value>
        private bool Arg2IsValid
        {
            get { return ArgIsValid(_tbArg2, Arg2); }
        }

        /// <summary>
        /// Gets the arg3.
        /// </summary>
        private float? Arg3
        {
            get
            {
                return GetArg(_tbArg3);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [arg3 is valid].
        /// </summary>
        /// <value><c>true</c> if [arg3 is valid]; otherwise, <c>false</c>.</value>
        private bool Arg3IsValid
        {
            get { return ArgIsValid(_tbArg3, Arg3); }
        }

        /// <summary>
        /// Gets the arg4.
        /// </summary>
        private float? Arg4
        {
            get
            {
                return GetArg(_tbArg4);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [arg4 is valid].
        /// </summary>
        /// <value><c>true</c> if [arg4 is valid]; otherwise, <c>false</c>.</value>
        private bool Arg4IsValid
        {
            get { return ArgIsValid(_tbArg4, Arg4); }
        }

        /// <summary>
        /// Gets the current tree.
        /// </summary>
        /// <value>The current tree.</value>
        public TreeDetailVm CurrentTree
        {
            // Falls back to a new empty view model when the global has no tree, so this property
            // never returns null.
            get { return _Global.TreeDetail ?? new TreeDetailVm(); }
        }

        private LogAssessment LogAssessment { get; set; }

        /// <summary>
        /// Gets the log length.
        /// </summary>
        /// <value>The log length.</value>
        public int? LogLength { get; private set; }

        /// <summary>
        /// Gets the net factor view metadata.
        /// </summary>
        /// <value>The net factor view metadata.</value>
        private NetFactorViewMetadata NetFactorViewMetadata
        {
            // Casts the base metadata directly, so it throws InvalidCastException if _Metadata
            // holds another type.
            get { return (NetFactorViewMetadata)_Metadata; }
        }

        /// <summary>
        /// The percent of the log left sound, equal to 100 minus the net factor.
        /// SetLogAssessmentLabels seeds it from LogAssessment, and CalculateTotalNetFactor
        /// recomputes it.
        /// </summary>
        public int PercentSound { get; private set; }

        /// <summary>
        /// Closing with Esc writes the serialized list back to the log assessment the dialog was given
        /// before the base handling runs.
        /// </summary>
        protected override bool OnEsc()
        {
            LogAssessment.Defects = UpdateData();

            return base.OnEsc();
        }

        /// <summary>
        /// With null, the rows are serialized. With text, the rows are parsed and appended. An
        /// empty string changes nothing and is returned as given.
        /// </summary>
        public string UpdateData(string defects)
        {
            if (defects == null)
            {
                // The serialized form is a header token 1 followed by one token per row, each
                // ended by a bar. For example, two rows give 1|a|b|, where a and b are each
                // NetFactorItem's own text.
                var sb = new System.Text.StringBuilder("1|");
                _lvDeductions.Items.Cast<ListViewItem>().ToList().ForEach(
                    lvi => sb.AppendFormat("{0}|", (lvi.Tag as NetFactorItem).UpdateData(null)));
                defects = sb.ToString();
            }
            else if (defects != string.Empty)
            {
                // Empty tokens are dropped, so the trailing bar adds nothing. The first token is
                // the header and is passed to every NetFactorItem built from the rest. With
                // 1|a|b|, rows is [1, a, b], and two rows are appended after any already in the
                // list.
                var rows = defects.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                rows.Skip(1).ForEach(
                    r =>
                    {
                        var nfi = new NetFactorItem(r, rows[0]);
                        var lvi = new ListViewItem { Text = nfi.VolumeDeductionType.ToName(), Tag = nfi };
                        // The value column shows the stored percent in invariant culture. No
                        // percent is recomputed while parsing.
                        lvi.SubItems.Add(
                            nfi.PercentDefect.ToString(CultureInfo.InvariantCulture));
                        _lvDeductions.Items.Add(lvi);
                    });
            }

            // In the null case this returns the new text without storing it; OnEsc stores it.
            return defects;
        }

        public string UpdateData()
        {
            return UpdateData(null);
        }

        private void _tbArg3_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Args the is valid.
        /// </summary>
        /// <param name="textBox">The text box.</param>
        /// <param name="arg">The arg.</param>
        /// <returns></returns>
        private bool ArgIsValid(MetadataTextBox textBox, float? arg)
        {
            return textBox.Visible && arg.HasValue && arg.Value > 0;
        }

        /// <summary>
        /// Calculates the total net factor.
        /// </summary>
        private void CalculateTotalNetFactor()
        {
            var netFactor = NetFactor();
            _lblTotalNFValue.Text = netFactor.ToString(CultureInfo.InvariantCulture);
            // The chained assignment writes one value to the dialog's Value,
            // LogAssessment.PercentSound and PercentSound. For example, rows of 20 and 15 give a
            // label of 35 and 65 in all three.
            Value = (LogAssessment.PercentSound = PercentSound = (100 - netFactor));
        }

        /// <summary>
        /// Determines whether this instance [can set deduction].
        /// </summary>
        /// <returns></returns>
        private bool CanSetDeduction()
        {
            // With no rows or no selection there is nothing to check, so Update is allowed.
            if (_lvDeductions.Items.Count == 0)
            {
                return true;
            }

            if (_lvDeductions.SelectedIndices.Count == 0)
            {
                return true;
            }

            var selectedIndex = _lvDeductions.SelectedIndices[0];

            var selectedItem = _lvDeductions.Items[selectedIndex];
            var isValid = selectedItem != null;
            if (isValid)
            {
                // Throws KeyNotFoundException if the row text is not the ToName() of any type. The
                // cases below mirror the boxes ConfigureInputForDefect shows, so both switches
                // must list the same types and use the same argument positions.
                var deductionType = _deductionTypeMap[selectedItem.Text];
                switch (deductionType)
                {
                    // These types take no arguments, so a selected row of one of them always
                    // passes.
                    case VolumeDeductionType.BlindConk:
                    case VolumeDeductionType.BrokenTop:
                    case VolumeDeductionType.Crook:
                    case VolumeDeductionType.RootRot:
                    case VolumeDeductionType.Fork:
                    case VolumeDeductionType.Conk:
                    case VolumeDeductionType.LargeRottenBranch:
                    case VolumeDeductionType.NetFactor50:
                        break;

                    // Other never passes, which keeps Update disabled for it.
                    case VolumeDeductionType.Other:
                        isValid = false;
                        break;

                    // Arg2 holds the percent, which must lie strictly between 0 and 100, so 100
                    // itself fails. A missing or non-positive value fails silently through
                    // Arg2IsValid.
                    case VolumeDeductionType.DirectDeductionPercent:
                        isValid = Arg2IsValid;
                        if (isValid)
                        {
                            isValid = Arg2 > 0 && Arg2 < 100;
                            if (!isValid)
                            {
                                _ToolTip.Set("The percentage entered is not valid.", ErrorType.Error);
                                Msg.Bang("The percentage entered is not valid.");
                            }
                        }

                        break;

                    // Arg1 holds the deduction length, which may equal the log length but not
                    // exceed it.
                    case VolumeDeductionType.FrostCrack:
                    case VolumeDeductionType.LogVsDeductLength:
                        isValid = Arg1IsValid;
                        if (isValid)
                        {
                            isValid = LogAssessment.Length >= Arg1;
                            if (!isValid)
                            {
                                _ToolTip.Set("The deduction length exceeds the log length.", ErrorType.Error);
                                Msg.Bang("The deduction length exceeds the log length.");
                            }
                        }

                        break;

                    // Arg1 is the log diameter and Arg2 the rot diameter; equal values pass. This
                    // runs on every keystroke, so with Arg2 at 30, typing 50 into Arg1 passes
                    // through 5, which fails here.
                    case VolumeDeductionType.ButtRot:
                    case VolumeDeductionType.ButtRottGuide:
                        isValid = Arg1IsValid && Arg2IsValid;
                        if (isValid)
                        {
                            isValid = Arg1 >= Arg2;
                            if (!isValid)
                            {
                                _ToolTip.Set("Butt rot diameter exceeds log diameter.", ErrorType.Error);
                                Msg.Bang("Butt rot diameter exceeds log diameter.");
                            }
                        }

                        break;

                    // Same rule as the butt-rot case, with Arg2 as the defect thickness instead of
                    // the rot diameter.
                    case VolumeDeductionType.SapRot:
                    case VolumeDeductionType.DeadTop:
                        isValid = Arg1IsValid && Arg2IsValid;
                        if (isValid)
                        {
                            isValid = Arg1 >= Arg2;
                            if (!isValid)
                            {
                                _ToolTip.Set("Defect thickness exceeds log diameter.", ErrorType.Error);
                                Msg.Bang("Defect thickness exceeds log diameter.");
                            }
                        }

                        break;

                    // Arg2 is the deduction length, checked against the log length. Arg3 is the
                    // deduction diameter, checked against the log diameter in Arg1.
                    case VolumeDeductionType.ConicalCatFace:
                    case VolumeDeductionType.ConicalScar:
                    case VolumeDeductionType.CylindricalScar:
                    case VolumeDeductionType.ConicalVolume:
                    case VolumeDeductionType.CylindricalCatFace:
                    case VolumeDeductionType.CylindricalVolume:
                    case VolumeDeductionType.Sounding:
                    case VolumeDeductionType.ScarNonMeasureable:
                        isValid = Arg1IsValid && Arg2IsValid && Arg3IsValid;
                        if (isValid)
                        {
                            isValid = LogAssessment.Length >= Arg2 && Arg1 >= Arg3;
                            if (!isValid)
                            {
                                _ToolTip.Set("Deduction length or diameter exceeds log's values.", ErrorType.Error);
                                Msg.Bang("Deduction length or diameter exceeds log's values.");
                            }
                        }

                        break;

                    // Arg2 is the depth, Arg3 the width and Arg4 the length. The squared depth
                    // plus the squared width may not exceed the squared log diameter in Arg1. With
                    // diameter 50, depth 30 and width 40, 2500 >= 900 + 1600 passes, while a width
                    // of 41 gives 2581 and fails.
                    case VolumeDeductionType.PyramidalCatFace:
                    case VolumeDeductionType.BoxCatFace:
                    case VolumeDeductionType.BoxScar:
                    case VolumeDeductionType.BoxVolume:
                        isValid = Arg1IsValid && Arg2IsValid && Arg3IsValid && Arg4IsValid;
                        if (isValid)
                        {
                            isValid = LogAssessment.Length >= Arg4 && (Arg1 * Arg1) >= (Arg2 * Arg2 + Arg3 * Arg3);
                            if (!isValid)
                            {
                                _ToolTip.Set(
                                    "Deduction length or depth+width combo exceeds the log's values.",
                                    ErrorType.Error);
                                Msg.Bang("Deduction length or depth+width combo exceeds the log's values.");
                            }
                        }

                        break;

                    // A type missing from every case throws here, so a new enum member needs a
                    // case in this switch and in ConfigureInputForDefect.
                    default:
                        throw new ArgumentOutOfRangeException("volumeDeductionType", "This is an invalid deduction type.");
                }
            }

            // Range-check failures above have already shown their message box. Failures from
            // missing or non-positive arguments show nothing and leave the previous tooltip in
            // place.
            if (isValid)
            {
                _ToolTip.Set("The values for the deduction are valid.");
            }

            return isValid;
        }

        /// <summary>
        /// Gets the arg.
        /// </summary>
        /// <param name="textBox">The text box.</param>
        /// <returns></returns>
        private float? GetArg(MetadataTextBox textBox)
        {
            // float.Parse uses the current culture, matching the ToString calls in
            // NetFactorArgsToText. Any parse failure, including empty text, is swallowed and
            // yields null.
            float? arg = null;
            try
            {
                arg = float.Parse(textBox.Text);
            }
            catch
            {
            }

            return arg;
        }

        /// <summary>
        /// Returns a list of values given an enumeration
        /// </summary>
        /// <param name="enumeration"> </param>
        /// <returns> </returns>
        public IEnumerable<Enum> GetValues(Enum enumeration)
        {
            // Reflects over the enum type's public static fields, which are exactly its members.
            // Only the argument's type counts; its value is ignored.
            return enumeration.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Select(fieldInfo => (Enum)fieldInfo.GetValue(enumeration)).ToList();
        }

        /// <summary>
        /// The initialize.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Initializes the arg controls.
        /// </summary>
        private void InitializeArgControls()
        {
            // Hides every argument label and box. Because ArgIsValid requires visibility, every
            // argument counts as invalid until a Set...ArgMetadata method shows its box again.
            _lblArg1.Visible = _lblArg2.Visible = _lblArg3.Visible = _lblArg4.Visible = false;
            _tbArg1.Visible = _tbArg2.Visible = _tbArg3.Visible = _tbArg4.Visible = false;
            _lblDeduction.Visible = false;
            // Text set to null reads back as empty, which GetArg turns into null. Clearing a box
            // that had text raises TextChanged unless the handlers are detached first, as
            // ConfigureInputForDefect does.
            _tbArg1.Text = _tbArg2.Text = _tbArg3.Text = _tbArg4.Text = null;
        }

        /// <summary>
        /// Nets the factor.
        /// </summary>
        /// <param name="skip">The skip.</param>
        /// <returns></returns>
        private int NetFactor(ListViewItem skip)
        {
            // Throws NullReferenceException when skip is null; use the NetFactorItem overload,
            // which sums every row when given null.
            return NetFactor(skip.Tag as NetFactorItem);
        }

        /// <summary>
        /// Nets the factor.
        /// </summary>
        /// <param name="skip">The skip.</param>
        /// <returns></returns>
        private int NetFactor(NetFactorItem skip)
        {
            // Sums the percent of every row except the one whose Tag is this exact object; a null
            // skip leaves nothing out. With rows of 40 and 50 and the 50 row skipped, the result
            // is 40.
            return _lvDeductions.Items.Cast<ListViewItem>()
                .Where(i => skip == null || !ReferenceEquals(i.Tag, skip)).Select(item =>
                {
                    var nfi = item.Tag as NetFactorItem;
                    return nfi.PercentDefect;
                }).Sum();
        }

        /// <summary>
        /// Nets the factor.
        /// </summary>
        /// <returns></returns>
        private int NetFactor()
        {
            // The same sum with no row left out. A row whose Tag is not a NetFactorItem makes it
            // throw.
            return _lvDeductions.Items.Cast<ListViewItem>().Select(item =>
            {
                var nfi = item.Tag as NetFactorItem;
                return nfi.PercentDefect;
            }).Sum();
        }

        /// <summary>
        /// Called when [arg text changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnArgTextChanged(object sender, EventArgs e)
        {
            // Set while code fills the boxes, so those writes are not treated as user edits.
            if (_inSetMetadata)
            {
                return;
            }

            // Called for its tooltip and message side effects. Its result decides whether Update
            // is enabled below.
            var canSetDeduction = CanSetDeduction();
            // Any edit makes the Add button read Cancel, which offers to restore the row's stored
            // arguments, and enables Delete.
            _btnAdd.Enabled = true;
            SetButtonAddText(false);
            _btnDelete.Enabled = true;
            _btnUpdate.Enabled = canSetDeduction;
            SetBtnBackColors();
        }

        /// <summary>
        /// Called when [add defect].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnAddDefect(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            // Only clicks from the deduction context menu are handled, and the menu item's text is
            // the map key.
            var item = sender as MenuItem;
            if (item == null)
            {
                return;
            }

            var key = item.Text;
            var deductionType = _deductionTypeMap[item.Text];
            // A new item starts from the calculator's default percent for its type, with Arg0 set
            // to the log length.
            var nf = new NetFactorItem(deductionType, _defectCalculator.DefaultDefectPercent(deductionType)) {
                Arg0 = LogAssessment.Length
            };
            // nf is not in the list yet, so NetFactor(nf) is the sum of every row. With rows of 40
            // and 50 and a default of 20, the total of 110 is rejected and nothing is added.
            if ((NetFactor(nf) + nf.PercentDefect) > 100)
            {
                SetErrorToolTip();
                return;
            }

            var lvi = new ListViewItem { Text = key, Tag = nf };
            // Runs before the value column is filled because, for BrokenTop, Crook, Fork and
            // RootRot, it recomputes nf.PercentDefect, and the column must show that value.
            ConfigureInputForDefect(deductionType, nf);
            lvi.SubItems.Add(nf.PercentDefect.ToString(CultureInfo.InvariantCulture));
            _lvDeductions.Items.Add(lvi);
            _lvDeductions.EnsureVisible(_lvDeductions.Items.Count - 1);
            // Selecting the new row raises SelectedIndexChanged, so OnDeductionSelected makes it
            // the current row and configures the boxes again.
            _lvDeductions.Items[_lvDeductions.Items.Count - 1].Selected = true;
            CalculateTotalNetFactor();
            _lvDeductions.Refresh();
            SetBtnBackColors();
        }

        /// <summary>
        /// Called when [add].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBtnAddClick(object sender, EventArgs e)
        {
            // The text starts with C only while it reads Cancel, which SetButtonAddText(false)
            // sets after an edit.
            if (_btnAdd.Text.StartsWith("C"))
            {
                if (_selectedDeductionItem != null)
                {
                    // The flag makes the TextChanged handler return early, so restoring the stored
                    // arguments does not switch the button back to Cancel.
                    _inSetMetadata = true;
                    NetFactorArgsToText((NetFactorItem)_selectedDeductionItem.Tag);
                    _inSetMetadata = false;
                    FocusOnFirstArg();
                }

                SetButtonAddText(true);
            }
            else
            {
                // The menu opens only while the total is under 100; at exactly 100 the max-defect
                // message shows instead.
                if (NetFactor() < 100)
                {
                    // Lists every deduction name, opens at the dialog's bottom-left corner, and
                    // passes the chosen entry to OnAddDefect.
                    _deductionTypeMap.Keys.ToArray().ContextMenu(OnAddDefect).Show(this, new System.Drawing.Point(0, Height));
                }
                else
                {
                    SetMaxDefectReachedToolTip();
                }
            }
        }

        /// <summary>
        /// Called when [delete].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            _lvDeductions.Items.Remove(_selectedDeductionItem);
            _selectedDeductionItem = null;
            CalculateTotalNetFactor();
            // Clearing the boxes can run OnArgTextChanged, which enables Delete and sets Cancel.
            // The lines below undo that, so they must stay after this call.
            InitializeArgControls();
            _btnDelete.Enabled = false;
            _btnUpdate.Enabled = false;
            SetButtonAddText(true);
            SetBtnBackColors();
        }

        /// <summary>
        /// Called when [reset to zero].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBtnResetToZeroClick(object sender, EventArgs e)
        {
            _selectedDeductionItem = null;
            // The rows are copied with ToList before removal, because removing rows while
            // enumerating the live collection would break the enumeration. With no rows left, the
            // total is 0 and PercentSound becomes 100.
            _lvDeductions.Items.Cast<ListViewItem>().ToList().ForEach(
                lvi => _lvDeductions.Items.Remove(lvi));
            CalculateTotalNetFactor();
            InitializeArgControls();
            // As in Delete, these settings follow InitializeArgControls so that whatever the
            // TextChanged handler set during clearing does not remain.
            _btnUpdate.Enabled = false;
            SetButtonAddText(true);
            SetBtnBackColors();
        }

        /// <summary>
        /// Called when [update].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBtnUpdateClick(object sender, EventArgs e)
        {
            // Requires a current row. Its text selects the type, and the calculator turns the log
            // length and the four boxes into a percent.
            var text = _selectedDeductionItem.Text;
            var deductionType = _deductionTypeMap[text];
            var percentDefect = _defectCalculator.PercentDefect(deductionType, LogAssessment.Length, Arg1, Arg2, Arg3, Arg4);

            // The other rows plus the new percent may not exceed 100. With the other rows at 70, a
            // result of 35 gives 105, and nothing is stored.
            if (percentDefect > 100 || (NetFactor(_selectedDeductionItem) + percentDefect) > 100)
            {
                SetErrorToolTip();
                return;
            }

            // A zero or negative result is stored as 0 with a warning rather than rejected.
            if (percentDefect <= 0)
            {
                percentDefect = 0;
                SetZeroToolTip();
            }

            var nfi = (NetFactorItem)_selectedDeductionItem.Tag;
            // The last sub-item is the value column.
            _selectedDeductionItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Last().Text = percentDefect.ToString();
            nfi.PercentDefect = percentDefect;
            // The box values replace the stored arguments, so a later Cancel restores these
            // values.
            nfi.Arg0 = LogAssessment.Length;
            nfi.Arg1 = Arg1;
            nfi.Arg2 = Arg2;
            nfi.Arg3 = Arg3;
            nfi.Arg4 = Arg4;
            CalculateTotalNetFactor();
            // The boxes now match the stored row, so the button leaves Cancel mode.
            SetButtonAddText(true);
        }

        private void SetButtonAddText(bool add)
        {
            _btnAdd.Text = add ? "Add\r\nF2" : "Cancel\r\nF2";
        }

        /// <summary>
        /// Called when [deduction selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnDeductionSelected(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when a row is deselected. With no selection, the
            // current row and the boxes stay as they were.
            if (_lvDeductions.Items.Count == 0 || _lvDeductions.SelectedIndices.Count == 0)
            {
                return;
            }

            SetButtonAddText(true);
            _selectedDeductionItem = _lvDeductions.Items[_lvDeductions.SelectedIndices[0]];

            var deductionName = _selectedDeductionItem.Text;
            _ToolTip.Set($"Deduction:{deductionName} Value:{_selectedDeductionItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Last().Text} Selected.");
            var deductionType = _deductionTypeMap[deductionName];
            // Shows the boxes for the row's type and fills them from its stored arguments.
            ConfigureInputForDefect(deductionType, (NetFactorItem)_selectedDeductionItem.Tag);
            CalculateTotalNetFactor();

            _btnDelete.Enabled = true;
            // Update starts enabled only if the stored arguments pass validation, and that check
            // may also show its message box.
            _btnUpdate.Enabled = CanSetDeduction();
            _btnAdd.Enabled = true;
            SetBtnBackColors();
            // ConfigureInputForDefect ended by attaching the handlers. Detaching them here leaves
            // none, and the timer's tick attaches them once, so each box keeps one subscription.
            HookupArgsChange(false);
            // A previous timer that has not yet ticked is stopped and disposed, so only the latest
            // selection re-attaches the handlers.
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
            }

            // A Windows Forms timer, so the tick runs on the UI thread. For 200 ms after a
            // selection, typing in the boxes does not reach OnArgTextChanged.
            var timer = new Timer() {Interval = 200};
            _timer = timer;
            timer.Tick += (obj, args) =>
            {
                // Disabled first so the tick runs only once. The timer itself is disposed on the
                // next selection or in Dispose.
                timer.Enabled = false;
                HookupArgsChange(true);
                FocusOnFirstArg();
            };
            _timer.Enabled = true;
        }

        private void FocusOnFirstArg()
        {
            // Focuses the first visible box in order Arg1 to Arg4, or the list when the type shows
            // no box.
            if (_tbArg1.Visible)
            {
                _tbArg1.Focus();
            }
            else if (_tbArg2.Visible)
            {
                _tbArg2.Focus();
            }
            else if (_tbArg3.Visible)
            {
                _tbArg3.Focus();
            }
            else if (_tbArg4.Visible)
            {
                _tbArg4.Focus();
            }
            else
            {
                _lvDeductions.Focus();
            }
        }

        /// <summary>
        /// F2 to F5 mirror the four buttons. Each runs its click handler only when the button is
        /// enabled and returns that enabled state.
        /// </summary>
        protected override bool OnF2()
        {
            if (_btnAdd.Enabled)
            {
                OnBtnAddClick(null, null);
            }

            return _btnAdd.Enabled;
        }

        protected override bool OnF3()
        {
            if (_btnUpdate.Enabled)
            {
                OnBtnUpdateClick(null, null);
            }

            return _btnUpdate.Enabled;
        }

        protected override bool OnF4()
        {
            if (_btnDelete.Enabled)
            {
                OnBtnDeleteClick(null, null);
            }

            return _btnDelete.Enabled;
        }

        protected override bool OnF5()
        {
            if (_btnResetToZero.Enabled)
            {
                OnBtnResetToZeroClick(null, null);
            }

            return _btnResetToZero.Enabled;
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            // Grows the dialog 25 pixels beyond its designed height.
            Height = Height + 25;
            // The value column takes the width left after the type column, a 4-pixel allowance and
            // the scroll bar. With a 17-pixel scroll bar: 386 - 225 - 4 - 17 = 140.
            _lvDeductions.Columns[1].Width = _lvDeductions.Width - _lvDeductions.Columns[0].Width - 4 -
                                             SystemInformation.VerticalScrollBarWidth;
            // The boxes are cleared before the handlers are attached, so clearing them triggers no
            // edit handling.
            InitializeArgControls();
            // Parses the stored defects into rows. The total label comes from
            // LogAssessment.PercentSound in SetLogAssessmentLabels, not from these rows.
            UpdateData(LogAssessment.Defects);
            // Handlers are attached after the rows are loaded, and each only once. Attaching them
            // again would run each handler twice per event.
            _lvDeductions.SelectedIndexChanged += OnDeductionSelected;
            _btnDelete.Click += OnBtnDeleteClick;
            _btnAdd.Click += OnBtnAddClick;
            _btnUpdate.Click += OnBtnUpdateClick;
            _btnResetToZero.Click += OnBtnResetToZeroClick;
            HookupArgsChange(true);
            SetLogAssessmentLabels();
            _lvDeductions.HideSelection = false;
            _lvDeductions.MultiSelect = false;
            if (_lvDeductions.Items.Count > 0)
            {
                // Only gives the first row focus without selecting it, so there is no current row
                // until the user picks one.
                _lvDeductions.Items[0].Focused = true;
            }
        }

        private void HookupArgsChange(bool activate)
        {
            // Calls must alternate between true and false. Attaching twice without detaching makes
            // OnArgTextChanged run twice per change.
            if (activate)
            {
                _tbArg1.TextChanged += OnArgTextChanged;
                _tbArg2.TextChanged += OnArgTextChanged;
                _tbArg3.TextChanged += OnArgTextChanged;
                _tbArg4.TextChanged += OnArgTextChanged;
            }
            else
            {
                _tbArg1.TextChanged -= OnArgTextChanged;
                _tbArg2.TextChanged -= OnArgTextChanged;
                _tbArg3.TextChanged -= OnArgTextChanged;
                _tbArg4.TextChanged -= OnArgTextChanged;
            }
        }

        /// <summary>
        /// Sets the btn back color.
        /// </summary>
        /// <param name="btn">The BTN.</param>
        private void SetBtnBackColor(Button btn)
        {
            // Enabled buttons get the theme's normal colors and disabled ones the disabled colors.
            // The fore color is set every time, but a repaint is forced only when the back color
            // actually changes.
            Color backColor = btn.Enabled ? Theme.ButtonBackColor : Theme.DisabledBackColor;
            btn.ForeColor = btn.Enabled ? Theme.ForeColor : Theme.DisabledForeColor;
            if (backColor != btn.BackColor)
            {
                btn.BackColor = backColor;
                btn.Refresh();
            }
        }

        /// <summary>
        /// Sets the BTN back colors.
        /// </summary>
        private void SetBtnBackColors()
        {
            SetBtnBackColor(_btnAdd);
            SetBtnBackColor(_btnDelete);
            SetBtnBackColor(_btnResetToZero);
            SetBtnBackColor(_btnUpdate);
        }

        /// <summary>
        /// Sets the deduction depth arg metadata.
        /// </summary>
        private void SetDeductionDepthArgMetadata()
        {
            // Depth goes in the second box. Like the other deduction-argument methods, this also
            // shows the shared Deduction label.
            _lblArg2.SetMetadata(NetFactorViewMetadata.DeductionDepthArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.DeductionDepthArg);
            _lblArg2.Visible = _tbArg2.Visible = true;
            _lblDeduction.Visible = true;
        }

        /// <summary>
        /// Sets the deduction diameter arg metadata.
        /// </summary>
        private void SetDeductionDiameterArgMetadata()
        {
            // The third box holds either the deduction diameter, for conical and cylindrical
            // types, or the width, for box types; no type uses both.
            _lblArg3.SetMetadata(NetFactorViewMetadata.DeductionDiameterArgLabel);
            _tbArg3.SetMetadata(NetFactorViewMetadata.DeductionDiameterArg);
            _lblArg3.Visible = _tbArg3.Visible = true;
            _lblDeduction.Visible = true;
        }

        /// <summary>
        /// Sets the deduction length arg metadata.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="textBox">The text box.</param>
        private void SetDeductionLengthArgMetadata(MetadataLabel label, MetadataTextBox textBox)
        {
            // The caller chooses the length box: Arg1 for length-only types, Arg2 for conical and
            // cylindrical types, and Arg4 for box types.
            label.SetMetadata(NetFactorViewMetadata.DeductionLengthArgLabel);
            textBox.SetMetadata(NetFactorViewMetadata.DeductionLengthArg);
            label.Visible = textBox.Visible = true;
            _lblDeduction.Visible = true;
        }

        /// <summary>
        /// Sets the deduction width arg metadata.
        /// </summary>
        private void SetDeductionWidthArgMetadata()
        {
            _lblArg3.SetMetadata(NetFactorViewMetadata.DeductionWidthArgLabel);
            _tbArg3.SetMetadata(NetFactorViewMetadata.DeductionWidthArg);
            _lblArg3.Visible = _tbArg3.Visible = true;
            _lblDeduction.Visible = true;
        }

        /// <summary>
        /// Sets the defect thickness arg metadata.
        /// </summary>
        private void SetDefectThicknessArgMetadata()
        {
            // Uses the second box, for SapRot and DeadTop.
            _lblArg2.SetMetadata(NetFactorViewMetadata.DefectThicknessArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.DefectThicknessArg);
            _lblArg2.Visible = _tbArg2.Visible = true;
            _lblDeduction.Visible = true;
        }

        private void SetErrorToolTip()
        {
            // Each of these error helpers sets the tooltip bar and also opens a modal message box.
            _ToolTip.Set("Invalid Net Factor parameters or total NF will exceed 100%.", ErrorType.Error);
            Msg.Bang("Invalid Net Factor parameters or total NF will exceed 100%.");
        }

        private void SetMaxDefectReachedToolTip()
        {
            _ToolTip.Set("Defect is already 100%.", ErrorType.Error);
            Msg.Bang("Defect is already 100%.");
        }

        private void SetZeroToolTip()
        {
            _ToolTip.Set("Parameters entered for this factor calculate zero loss.", ErrorType.Error);
            Msg.Bang("Parameters entered for this factor calculate zero loss.");
        }

        private void SetLogAssessmentLabels()
        {
            // CurrentTree never returns null, so only a missing LogAssessment leads to the
            // fallback text.
            if (LogAssessment != null && CurrentTree != null)
            {
                _lblLogNumberValue.Text = LogAssessment.LogNumber.ToString(CultureInfo.InvariantCulture);
                _lblLogGradeValue.Text = LogAssessment.Grade;
                // A stored length of 99 is replaced by the tree's total height minus the lengths
                // of every log whose length is not 99. With a height of 30 and other logs of 10
                // and 8, this gives 12. Any other length is used unchanged.
                LogLength = LogAssessment.Length == 99
                    ? Convert.ToInt32(
                        CurrentTree.TotalHeight -
                        CurrentTree.LogAssessments.Where(la => la.Length != 99).Select(la => la.Length).Sum())
                    : LogAssessment.Length;
                _lblLogLengthValue.Text = LogLength.ToString();
                // A missing PercentSound counts as fully sound, so the total label starts at 0; a
                // stored 80 shows 20.
                PercentSound = LogAssessment.PercentSound ?? 100;
                _lblTotalNFValue.Text = (100 - PercentSound).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _lblTotalNFValue.Text = "Unable to Calc";
            }
        }

        /// <summary>
        /// Sets the log diameter arg metadata.
        /// </summary>
        private void SetLogDiameterArgMetadata()
        {
            // The log diameter always goes in the first box.
            _lblArg1.SetMetadata(NetFactorViewMetadata.LogDiameterArgLabel);
            _tbArg1.SetMetadata(NetFactorViewMetadata.LogDiameterArg);
            _lblArg1.Visible = _tbArg1.Visible = true;
        }

        /// <summary>
        /// Sets the log length arg metadata.
        /// </summary>
        private void SetLogLengthArgMetadata()
        {
            // Shows no control. It only writes the log length into Arg0 of _selectedDeductionItem,
            // whichever row that is at the time.
            if (_selectedDeductionItem != null)
            {
                var netFacotrItem = _selectedDeductionItem.Tag as NetFactorItem;
                netFacotrItem.Arg0 = LogAssessment.Length;
            }
        }

        /// <summary>
        /// Sets the metadata.
        /// </summary>
        protected override void SetMetadata()
        {
            // Applies view metadata to the header labels and buttons. The argument boxes get
            // theirs per type in ConfigureInputForDefect.
            base.SetMetadata();
            NetFactorViewMetadata metadata = NetFactorViewMetadata;
            _lblLog.SetMetadata(metadata.LogNumber);
            _lblLogNumberValue.SetMetadata(metadata.LogNumber);
            _lblLogGrade.SetMetadata(metadata.Grade);
            _lblLogGradeValue.SetMetadata(metadata.Grade);
            _lblLogLength.SetMetadata(metadata.Length);
            _lblLogLengthValue.SetMetadata(metadata.Length);
            _lblTotalNF.SetMetadata(metadata.TotalNf);
            _lblTotalNFValue.SetMetadata(metadata.TotalNf);

            _lblTotalNFValue.SetMetadata(metadata.TotalNf);
            _btnAdd.SetMetadata(metadata.BtnAdd);
            _btnDelete.SetMetadata(metadata.BtnDelete);
            _btnUpdate.SetMetadata(metadata.BtnUpdate);
            _btnResetToZero.SetMetadata(metadata.BtnResetToZero);
        }

        private void NetFactorArgsToText(NetFactorItem nf)
        {
            // ToString uses the current culture, matching float.Parse in GetArg, so stored values
            // read back the same. A missing argument gives an empty box.
            _tbArg1.Text = nf.Arg1.HasValue ? nf.Arg1.ToString() : string.Empty;
            _tbArg2.Text = nf.Arg2.HasValue ? nf.Arg2.ToString() : string.Empty;
            _tbArg3.Text = nf.Arg3.HasValue ? nf.Arg3.ToString() : string.Empty;
            _tbArg4.Text = nf.Arg4.HasValue ? nf.Arg4.ToString() : string.Empty;
        }

        private void ConfigureInputForDefect(VolumeDeductionType volumeDeductionType, NetFactorItem nf)
        {
            // The handlers are detached and the flag is set while the boxes are cleared and
            // refilled, so those writes cause no validation and no message boxes.
            HookupArgsChange(false);
            _inSetMetadata = true;
            // Arg0 always carries the log length, whatever the type.
            nf.Arg0 = LogAssessment.Length;
            InitializeArgControls();
            NetFactorArgsToText(nf);
            switch (volumeDeductionType)
            {
                // These types show no input boxes. The percent is recomputed from the item at
                // once, so the stored value follows the calculator.
                case VolumeDeductionType.BrokenTop:
                case VolumeDeductionType.Crook:
                case VolumeDeductionType.Fork:
                case VolumeDeductionType.RootRot:
                    SetLogLengthArgMetadata();
                    nf.PercentDefect = _defectCalculator.PercentDefect(nf);
                    break;
                // Arg1 is the log diameter and Arg2 the rot diameter, matching the positions
                // checked in CanSetDeduction.
                case VolumeDeductionType.ButtRot:
                case VolumeDeductionType.ButtRottGuide:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetRotDiameterArgMetadata();
                    break;
                // Arg1 is the log diameter and Arg2 the defect thickness.
                case VolumeDeductionType.SapRot:
                case VolumeDeductionType.DeadTop:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDefectThicknessArgMetadata();
                    break;
                // Shows only the deduction length, in Arg1.
                case VolumeDeductionType.LogVsDeductLength:
                case VolumeDeductionType.FrostCrack:
                    SetLogLengthArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg1, _tbArg1);
                    break;
                // Arg1 is the log diameter, Arg2 the depth, Arg3 the width and Arg4 the deduction
                // length.
                case VolumeDeductionType.PyramidalCatFace:
                case VolumeDeductionType.BoxCatFace:
                case VolumeDeductionType.BoxScar:
                case VolumeDeductionType.BoxVolume:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDeductionDepthArgMetadata();
                    SetDeductionWidthArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg4, _tbArg4);
                    break;
                // Arg1 is the log diameter, Arg2 the deduction length and Arg3 the deduction
                // diameter.
                case VolumeDeductionType.ConicalCatFace:
                case VolumeDeductionType.ConicalScar:
                case VolumeDeductionType.CylindricalScar:
                case VolumeDeductionType.CylindricalCatFace:
                case VolumeDeductionType.Sounding:
                case VolumeDeductionType.CylindricalVolume:
                case VolumeDeductionType.ConicalVolume:
                case VolumeDeductionType.ScarNonMeasureable:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg2, _tbArg2);
                    SetDeductionDiameterArgMetadata();
                    break;
                // Shows only the percent, in Arg2, without the Deduction label.
                case VolumeDeductionType.DirectDeductionPercent:
                    SetPercentDeductionArgMetadata();
                    break;
                // These types show no input boxes and get no recalculation, so the percent stays
                // as stored.
                case VolumeDeductionType.BlindConk:
                case VolumeDeductionType.Other:
                case VolumeDeductionType.Conk:
                case VolumeDeductionType.LargeRottenBranch:
                case VolumeDeductionType.NetFactor50:
                    break;
                default:
                    // An unlisted type throws before the handlers are re-attached and the flag is
                    // cleared.
                    throw new ArgumentOutOfRangeException("volumeDeductionType", "This is an invalid deduction type.");
            }

            HookupArgsChange(true);
            _inSetMetadata = false;
        }

        private void SetPercentDeductionArgMetadata()
        {
            // Shares the second box with depth, rot diameter and thickness; only
            // DirectDeductionPercent uses it for a percent.
            _lblArg2.SetMetadata(NetFactorViewMetadata.PercentDeductionArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.PercentDeductionArg);
            _lblArg2.Visible = _tbArg2.Visible = true;
        }

        /// <summary>
        /// Sets the rot diameter arg metadata.
        /// </summary>
        private void SetRotDiameterArgMetadata()
        {
            // Uses the second box, for ButtRot and ButtRottGuide; no Deduction label is shown.
            _lblArg2.SetMetadata(NetFactorViewMetadata.RotDiameterArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.RotDiameterArg);
            _lblArg2.Visible = _tbArg2.Visible = true;
        }
    }
}
