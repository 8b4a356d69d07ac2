/*
 * Edits the list of volume deductions for one log and keeps the log's percent sound equal to 100
 * minus their summed percentages. OnLoad fills the type list from the name-to-type map, hooks the
 * handlers and shows the log's number, grade, length and current net factor. Picking a type or an
 * existing row calls SetMetadata(VolumeDeductionType), which shows only the argument boxes that
 * type needs. Every box edit then runs CanSetDeduction to enable Add or Update. Add and Update get
 * a percentage from the defect calculator and refuse totals over 100, and CalculateTotalNetFactor
 * writes the new result to Value, the log assessment and PercentSound. Two mode flags, the chosen
 * row and a re-entry guard are shared by these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Tool;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// Each row of the deductions list carries a NetFactorItem in its Tag, and the sum of their
    /// PercentDefect values is the log's net factor.
    /// </summary>
    public class NetFactorDlg : MetadataDialog
    {
        /// <summary>
        /// Both the type list and the rows hold display names, so every selection is turned back
        /// into a VolumeDeductionType through this lookup.
        /// </summary>
        private readonly Dictionary<string, VolumeDeductionType> _deductionTypeMap;
        /// <summary>
        /// Turns a type and up to five box values into a whole-number percent defect for Add and
        /// Update.
        /// </summary>
        private readonly IDefectCalculator _defectCalculator;
        /// <summary>
        /// The row that Update and Delete act on. OnDeductionSelected sets it, and picking a type,
        /// deleting or resetting clears it.
        /// </summary>
        private ListViewItem _deductionItem;
        /// <summary>
        /// Row mode flag: true after a row of the deductions list is chosen. The selection handlers
        /// set it and _deductionTypeSelected to opposite values.
        /// </summary>
        private bool _deductionSelected;
        /// <summary>
        /// Type mode flag: true after a type is picked in the list box. CanSetDeduction uses it to
        /// decide whether to read the list box or the chosen row.
        /// </summary>
        private bool _deductionTypeSelected;
        /// <summary>
        /// Re-entry guard for OnArgTextChanged while SetMetadata(VolumeDeductionType) rewrites the
        /// boxes.
        /// </summary>
        private bool _inSetMetadata;
        private readonly IContainer components;
        private MetadataButton _btnAdd;
        private MetadataButton _btnDelete;
        private MetadataButton _btnResetToZero;
        private MetadataButton _btnUpdate;
        /// <summary>
        /// Its items are the string keys of _deductionTypeMap, which is why SelectedItem is cast to
        /// string before the map lookup.
        /// </summary>
        private ListBox _lbDeductionTypes;
        private MetadataLabel _lblArg0;
        private MetadataLabel _lblArg1;
        private MetadataLabel _lblArg2;
        private MetadataLabel _lblArg3;
        private MetadataLabel _lblArg4;
        private MetadataLabel _lblLog;
        private MetadataLabel _lblLogGrade;
        private MetadataLabel _lblLogGradeValue;
        private MetadataLabel _lblLogLength;
        private MetadataLabel _lblLogLengthValue;
        private MetadataLabel _lblLogNumberValue;
        private MetadataLabel _lblTotalNF;
        private MetadataLabel _lblTotalNFValue;
        /// <summary>
        /// Each row has the type's display name as Text, the percent as its last sub-item and a
        /// NetFactorItem as Tag.
        /// </summary>
        private ListView _lvDeductions;
        /// <summary>
        /// Five input boxes whose meaning changes with the chosen type.
        /// SetMetadata(VolumeDeductionType) decides which are shown and what each holds.
        /// </summary>
        private MetadataTextBox _tbArg0;
        private MetadataTextBox _tbArg1;
        private MetadataTextBox _tbArg2;
        private MetadataTextBox _tbArg3;
        private MetadataTextBox _tbArg4;
        private ColumnHeader DefectType;
        private ToolTipLabel lbTooltip;
        private ColumnHeader PercentDefect;

        /// <summary>
        /// This parameterless constructor builds only the controls. None of the services or the log
        /// are set.
        /// </summary>
        public NetFactorDlg() { InitializeComponent(); }

        /// <summary>
        /// The log assessment passed in is written to directly when the net factor changes.
        /// </summary>
        public NetFactorDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTipChange, ILookupCache lookupCache, IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider, IDefectCalculator defectCalculator, LogAssessment logAssessment, bool isReadOnly)
            : base (domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            // Used only by the Add and Update handlers.
            _defectCalculator = defectCalculator;
            // The map is keyed by display name. The list box shows these keys, and selected rows
            // are looked up by their text.
            _deductionTypeMap =
                GetValues(new VolumeDeductionType())
                .Cast<VolumeDeductionType>()
                .ToDictionary(item => item.ToName());
            // Kept as the caller's object. SetLogAssessmentLabels reads number, grade, length and
            // stored percent from it, and CalculateTotalNetFactor writes PercentSound back into
            // it.
            LogAssessment = logAssessment;
            IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Each read parses the box text again, so the value reflects what is typed now. Nothing is
        /// cached between reads.
        /// </summary>
        private float? Arg0
        {
            get { return GetArg(_tbArg0); }
        }
        private float? Arg1
        {
            get { return GetArg(_tbArg1); }
        }
        private float? Arg2
        {
            get { return GetArg(_tbArg2); }
        }
        private float? Arg3
        {
            get { return GetArg(_tbArg3); }
        }
        private float? Arg4
        {
            get { return GetArg(_tbArg4); }
        }
        /// <summary>
        /// These are read only by the per-type checks in CanSetDeduction.
        /// </summary>
        private bool Arg0IsValid
        {
            get { return ArgIsValid(_tbArg0, Arg0); }
        }
        private bool Arg1IsValid
        {
            get { return ArgIsValid(_tbArg1, Arg1); }
        }
        private bool Arg2IsValid
        {
            get { return ArgIsValid(_tbArg2, Arg2); }
        }
        private bool Arg3IsValid
        {
            get { return ArgIsValid(_tbArg3, Arg3); }
        }
        private bool Arg4IsValid
        {
            get { return ArgIsValid(_tbArg4, Arg4); }
        }
        /// <summary>
        /// Never null. When no global tree detail is set, a new TreeDetailVm is returned instead,
        /// and its TotalHeight and LogAssessments are what gets read.
        /// </summary>
        public TreeDetailVm CurrentTree
        {
            get { return _Global.TreeDetail ?? new TreeDetailVm(); }
        }
        private LogAssessment LogAssessment { get; set; }
        /// <summary>
        /// Null until SetLogAssessmentLabels runs with a log assessment. SetLogLengthArgMetadata
        /// copies it into box 0.
        /// </summary>
        public int? LogLength { get; private set; }
        /// <summary>
        /// The cast throws InvalidCastException if the base holds metadata of another type.
        /// </summary>
        private NetFactorViewMetadata NetFactorViewMetadata
        {
            get { return (NetFactorViewMetadata)_Metadata; }
        }
        /// <summary>
        /// Starts from the stored percent sound, or 100 when none is stored, and is rewritten to
        /// 100 minus the net factor after each change to the rows.
        /// </summary>
        public int PercentSound { get; private set; }
        private void _tbArg3_TextChanged(object sender, EventArgs e)
        {

        }
        private bool ArgIsValid(MetadataTextBox textBox, float? arg)
        {
            // A box counts only if it is shown and holds a number above zero. Zero, negative,
            // empty or unparsable text all fail.
            bool isValid = (textBox.Visible) && (arg.HasValue) && (arg.Value > 0);
            return isValid;
        }
        /// <summary>
        /// Called after every add, update, delete and reset, so the label, Value and the log
        /// assessment never lag behind the rows.
        /// </summary>
        private void CalculateTotalNetFactor()
        {
            int netFactor = NetFactor();

            _lblTotalNFValue.Text = netFactor.ToString(CultureInfo.InvariantCulture);
            // One chain sets the shown Value, the log's stored PercentSound and this dialog's
            // PercentSound to the same number. For example, deductions of 15 and 10 give a net
            // factor of 25 and a percent sound of 75.
            Value = LogAssessment.PercentSound = PercentSound = 100 - netFactor;
        }
        /// <summary>
        /// Besides returning the answer, this sets the tooltip and may show a message.
        /// OnArgTextChanged calls it on each keystroke, so a failing range check reports again on
        /// every edit. The selection handlers call it too.
        /// </summary>
        private bool CanSetDeduction()
        {
            // When a type in the list box was picked last, it is checked. Otherwise the selected
            // row of the deductions list is checked. With neither, nothing can be set.
            object deductionItem = _deductionTypeSelected ?
                _lbDeductionTypes.SelectedItem :
                _lvDeductions.SelectedIndices.Count > 0 ?
                    _lvDeductions.Items[_lvDeductions.SelectedIndices[0]] :
                    (object)null;

            // Null here means neither a type nor a row is selected.
            bool canSetDeduction = (deductionItem != null);

            if (canSetDeduction)
            {
                // In row mode the row's Text holds the type's display name, which is the map key.
                // In type mode the list box item is already that string.
                if (!_deductionTypeSelected)
                    deductionItem = _lvDeductions.Items[_lvDeductions.SelectedIndices[0]].Text;

                // The name must be a key built from VolumeDeductionType.ToName. Any other text
                // throws KeyNotFoundException.
                var volumeDeductionType = _deductionTypeMap[(string)deductionItem];

                // The args are float?, and each range test runs only after its validity test
                // passed, so every compared operand holds a value above zero.
                switch (volumeDeductionType)
                {
                    // These types need no box checks, so Add or Update is enabled as soon as one
                    // is picked. The four of them that show box 0 still leave its value unchecked.
                    case VolumeDeductionType.FormDeductionProtrusion:
                    case VolumeDeductionType.FormDeductionSweep:
                    case VolumeDeductionType.MechanicalDeductionCrooked:
                    case VolumeDeductionType.MechanicalDeductionSkid:
                    case VolumeDeductionType.MechanicalDeductionBluntEnd:
                    case VolumeDeductionType.MechanicalDeductionSnipe:
                    case VolumeDeductionType.MechanicalDeductionEnd:
                    case VolumeDeductionType.MechanicalDeductionNotDoteAndHammered:
                        break;
                    // This type can be selected but never added or updated.
                    case VolumeDeductionType.MechanicalDeductionSplitSound:
                        // Update cannot act on such a row either, since Update also depends on
                        // this result.
                        canSetDeduction = false;
                        break;
                    // For example, 100 in box 0 passes ArgIsValid but fails 100 < 100, so the
                    // message is shown and the result is false.
                    case VolumeDeductionType.ButtRotPercentVolumeDeduction:
                        // The first assignment records whether the input is valid at all. Only
                        // when it is valid is the value replaced by the range test, and only a
                        // failed range test shows the message. The percent must lie strictly
                        // between 0 and 100.
                        if ((canSetDeduction = Arg0IsValid) && !(canSetDeduction = Arg0 > 0 && Arg0 < 100))
                        {
                            _ToolTip.Set("The percentage entered is not valid.", ErrorType.Error);
                            Msg.Bang("The percentage entered is not valid.");
                        }
                        break;
                    // For example, a log length of 5 with a deduction length of 6 is refused.
                    // Lengths of 6 and 6 pass.
                    case VolumeDeductionType.ExcessiveTaperPretendDeduction:
                    case VolumeDeductionType.TongueAndGroove:
                        // Box 0 holds the log length and box 1 the deduction length. The deduction
                        // may equal the log length but not exceed it.
                        if ((canSetDeduction = Arg0IsValid && Arg1IsValid) && !(canSetDeduction = Arg0 >= Arg1))
                        {
                            _ToolTip.Set("The deduction length exceeds the log length.", ErrorType.Error);
                            Msg.Bang("The deduction length exceeds the log length.");
                        }
                        break;
                    // Box 0, the log length, must be valid as well, although the range test
                    // compares only boxes 1 and 2. For example, a log diameter of 30 with a rot
                    // diameter of 35 is refused.
                    case VolumeDeductionType.ButtRotTruck:
                    case VolumeDeductionType.SingleButtRotPercentVolumeDeduction:
                        // Box 1 holds the log diameter and box 2 the rot diameter. Equal diameters
                        // are accepted.
                        if ((canSetDeduction = (Arg0IsValid && Arg1IsValid && Arg2IsValid)) && !(canSetDeduction = Arg1 >= Arg2))
                        {
                            _ToolTip.Set("Butt rot diameter exceeds log diameter.", ErrorType.Error);
                            Msg.Bang("Butt rot diameter exceeds log diameter.");
                        }
                        break;
                    // The same comparison as the butt rot case, with box 2 holding the defect
                    // thickness. For example, a diameter of 20 and a thickness of 25 fail.
                    case VolumeDeductionType.TappedKnot:
                    case VolumeDeductionType.BlueStain:
                        if ((canSetDeduction = (Arg0IsValid && Arg1IsValid && Arg2IsValid)) && !(canSetDeduction = Arg1 >= Arg2))
                        {
                            _ToolTip.Set("Defect thickness exceeds log diameter.", ErrorType.Error);
                            Msg.Bang("Defect thickness exceeds log diameter.");
                        }
                        break;
                    // For example, a log length of 10, a log diameter of 40, a deduction length of
                    // 4 and a deduction diameter of 50 fail: 10 ≥ 4 holds, but 40 ≥ 50 does not.
                    case VolumeDeductionType.ShakeAndChecks:
                    case VolumeDeductionType.LargeCornerDeduction:
                    case VolumeDeductionType.Sweep:
                    case VolumeDeductionType.FrostCrack:
                    case VolumeDeductionType.Knot:
                    case VolumeDeductionType.Wane:
                    case VolumeDeductionType.RectangularDeduction:
                    case VolumeDeductionType.LargeFlatWoodpecker:
                        // Box 2 is the deduction length, checked against the log length in box 0.
                        // Box 3 is the deduction diameter, checked against the log diameter in box
                        // 1.
                        if ((canSetDeduction = (Arg0IsValid && Arg1IsValid && Arg2IsValid && Arg3IsValid)) &&
                             !(canSetDeduction = (Arg0 >= Arg2) && (Arg1 >= Arg3)))
                        {
                            _ToolTip.Set("Deduction length or diameter exceeds log's values.", ErrorType.Error);
                            Msg.Bang("Deduction length or diameter exceeds log's values.");
                        }
                        break;
                    // Five boxes are needed here, the most of any type, and all five must be valid
                    // before the geometry test runs.
                    case VolumeDeductionType.Crack:
                    case VolumeDeductionType.BreastHighBurl:
                    case VolumeDeductionType.FlatWoodpecker:
                    case VolumeDeductionType.IrregularDeduction:
                        // Depth (box 2) and width (box 3) must fit inside the log diameter (box 1)
                        // as the sides of a right triangle: diameter² must be at least depth² +
                        // width². For example, a diameter of 50 with a depth of 30 and a width of
                        // 40 gives 2500 ≥ 2500, which passes. The deduction length in box 4 must
                        // not exceed the log length in box 0.
                        if ((canSetDeduction = (Arg0IsValid && Arg1IsValid && Arg2IsValid && Arg3IsValid && Arg4IsValid)) &&
                      !(canSetDeduction = (Arg0 >= Arg4) && ((Arg1 * Arg1) >= (Arg2 * Arg2) + (Arg3 * Arg3))))
                        {
                            _ToolTip.Set("Deduction length or depth+width combo exceeds the log's values.", ErrorType.Error);
                            Msg.Bang("Deduction length or depth+width combo exceeds the log's values.");
                        }
                        break;
                    // Every enum member must be handled here and in
                    // SetMetadata(VolumeDeductionType). A new member throws here as soon as it is
                    // selected.
                    default:
                        throw new ArgumentOutOfRangeException("volumeDeductionType",
                            "This is an invalid deduction type.");
                }
            }

            // Shown only on success. A refused check has already set its own error text above.
            if (canSetDeduction)
                _ToolTip.Set("The values for the deduction are valid.");

            return canSetDeduction;
        }
        /// <summary>
        /// Hidden boxes are still parsed. InitializeArgControls empties them, so they normally give
        /// null.
        /// </summary>
        private float? GetArg(MetadataTextBox textBox)
        {
            float? arg = null;

            try
            {
                // Parsing uses the current culture. Null, empty or non-numeric text leaves the
                // result null instead of throwing.
                arg = float.Parse(textBox.Text);
            }
            catch
            {
                // Do Nothing
            }

            return arg;
        }
        /// <summary>
        /// Only the argument's type matters. The constructor passes new VolumeDeductionType() just
        /// to name the enum.
        /// </summary>
        public IEnumerable<Enum> GetValues(Enum enumeration)
        {
            // This reads the public static fields of the enum type, which are its members.
            // Duplicate ToName results would make ToDictionary in the constructor throw.
            return enumeration.GetType()
                .GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .Select(fieldInfo => (Enum)fieldInfo.GetValue(enumeration)).ToList();
        }
        /// <summary>
        /// The controls must exist before base.Initialize runs, because the base may apply metadata
        /// to them.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }
        /// <summary>
        /// Hides and empties every argument pair, so each type starts from a blank layout before
        /// its own boxes are revealed.
        /// </summary>
        private void InitializeArgControls()
        {
            _lblArg0.Visible = false;
            _lblArg1.Visible = false;
            _lblArg2.Visible = false;
            _lblArg3.Visible = false;
            _lblArg4.Visible = false;
            _tbArg0.Visible = false;
            _tbArg1.Visible = false;
            _tbArg2.Visible = false;
            _tbArg3.Visible = false;
            _tbArg4.Visible = false;
            // Clearing raises TextChanged on each box. OnLoad calls this before attaching
            // OnArgTextChanged, and SetMetadata(VolumeDeductionType) calls it under
            // _inSetMetadata, so no validation runs in either case.
            _tbArg0.Text =
            _tbArg1.Text =
            _tbArg2.Text =
            _tbArg3.Text =
            _tbArg4.Text = null;
        }
        private int NetFactor()
        {
            // Every row's Tag must be a NetFactorItem, or the cast throws. With no rows the sum is
            // 0.
            int netFactor =
                _lvDeductions.Items
                .Cast<ListViewItem>()
                .Select(item => ((NetFactorItem)item.Tag).PercentDefect)
                .Sum();

            return netFactor;
        }
        /// <summary>
        /// Keeps the buttons in step with the boxes in both modes.
        /// </summary>
        private void OnArgTextChanged(object sender, EventArgs e)
        {
            if (_inSetMetadata)
                return;

            bool canSetDeduction = CanSetDeduction();

            // Add needs type mode and Update needs row mode, and both also need CanSetDeduction.
            // Delete follows the row mode flag alone.
            _btnAdd.Enabled = _deductionTypeSelected && canSetDeduction;
            _btnDelete.Enabled = _deductionSelected;
            _btnUpdate.Enabled = _deductionSelected && canSetDeduction;
            SetBtnBackColors();
        }
        /// <summary>
        /// Add is enabled only while _deductionTypeSelected is true, and only the type handler sets
        /// that flag, so the list box holds a selected string here.
        /// </summary>
        private void OnBtnAddClick(object sender, EventArgs e)
        {
            string deductionType = (string)_lbDeductionTypes.SelectedItem;
            var volumeDeductionType = _deductionTypeMap[deductionType];
            // Values from hidden or emptied boxes reach the calculator as null.
            int percentDefect = _defectCalculator.PercentDefect(volumeDeductionType, Arg0, Arg1, Arg2, Arg3, Arg4);

            // A single defect over 100, or one that would push the total over 100, is refused and
            // nothing is added. For example, a total of 90 with a new defect of 15 is refused.
            if (percentDefect > 100 || NetFactor() + percentDefect > 100)
            {
                // The refusal leaves the rows and the total unchanged.
                SetErrorToolTip();
                return;
            }
            // A zero or negative result is still added, but as 0, and the user is warned that it
            // calculates no loss.
            if (percentDefect <= 0)
            {
                percentDefect = 0;
                SetZeroToolTip();
            }

            // The Tag is what NetFactor sums. The sub-item added below is only the displayed copy.
            var item = new ListViewItem { Text = deductionType, Tag = new NetFactorItem(volumeDeductionType, percentDefect) };

            if (((NetFactorItem)item.Tag).PercentDefect >= 0)
            {
                item.SubItems.Add(percentDefect.ToString(CultureInfo.InvariantCulture));
                _lvDeductions.Items.Add(item);
                CalculateTotalNetFactor();
                _lvDeductions.Refresh();
            }
        }
        /// <summary>
        /// Removes the row chosen in OnDeductionSelected and recomputes the total from the
        /// remaining Tags. The mode flags are left as they are.
        /// </summary>
        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            _lvDeductions.Items.Remove(_deductionItem);
            _deductionItem = null;
            CalculateTotalNetFactor();
            // Both row buttons are turned off because the row they acted on is gone.
            _btnDelete.Enabled = false;
            _btnUpdate.Enabled = false;
            SetBtnBackColors();
        }
        /// <summary>
        /// Empties the list in one step. The net factor becomes 0, so Value, the log's PercentSound
        /// and PercentSound all become 100.
        /// </summary>
        private void OnBtnResetToZeroClick(object sender, EventArgs e)
        {
            _deductionItem = null;
            // The rows are copied to a list first so that removing them does not change the
            // collection being enumerated.
            _lvDeductions.Items.Cast<ListViewItem>().ToList().ForEach(lvi => _lvDeductions.Items.Remove(lvi));
            CalculateTotalNetFactor();
            // Clearing both flags leaves no selection driving CanSetDeduction until the user picks
            // again.
            _deductionSelected = _deductionTypeSelected = false;
            _btnUpdate.Enabled = _btnDelete.Enabled = false;
            SetBtnBackColors();
        }
        /// <summary>
        /// Acts on the row kept in _deductionItem by OnDeductionSelected.
        /// </summary>
        private void OnBtnUpdateClick(object sender, EventArgs e)
        {
            var flat = (string)_deductionItem.Text;
            var volumeDeductionType = _deductionTypeMap[flat];
            // The type is read from the row, but the five values come from the boxes as they stand
            // now. Selecting the row ran SetMetadata, which emptied them and refilled only box 0
            // with LogLength, so the earlier inputs are not restored.
            var percentDefect = _defectCalculator.PercentDefect(volumeDeductionType, Arg0, Arg1, Arg2, Arg3, Arg4);

            // Unlike Add, this refuses a zero result. The total checked leaves out this row's old
            // value, which the new one replaces.
            if (percentDefect <= 0 || percentDefect > 100 ||
                NetFactor() - ((NetFactorItem)_deductionItem.Tag).PercentDefect + percentDefect > 100)
            {
                SetErrorToolTip();
                return;
            }
            // The percent is kept in two places, the row's last sub-item text and the Tag. Both
            // must change together, because NetFactor reads only the Tag.
            _deductionItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Last().Text = percentDefect.ToString();
            ((NetFactorItem)_deductionItem.Tag).PercentDefect = percentDefect;
            // For example, with rows of 20 and 60 and the 20 row updated to 30, the check sees 80
            // - 20 + 30 = 90, and the new total is 90, so percent sound becomes 10.
            CalculateTotalNetFactor();
        }
        /// <summary>
        /// Choosing a row loads only its type layout, not the values that produced its percent.
        /// </summary>
        private void OnDeductionSelected(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when a selection is cleared, so the handler acts
            // only when a row is actually selected.
            if (_lvDeductions.Items.Cast<ListViewItem>().Any() && _lvDeductions.SelectedIndices.Count > 0)
            {
                // Only the first selected index is used.
                _deductionItem = _lvDeductions.Items[_lvDeductions.SelectedIndices[0]];
                string deductionName = _deductionItem.Text;
                _ToolTip.Set(
                    string.Format("Deduction:{0} Value:{1} Selected.", deductionName,
                        _deductionItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Last().Text));
                // A chosen row turns the dialog to update mode: Add is disabled, and Update
                // depends on the row's inputs.
                _deductionTypeSelected = false;
                _deductionSelected = true;
                VolumeDeductionType volumeDeductionType = _deductionTypeMap[deductionName];
                SetMetadata(volumeDeductionType);
                _btnDelete.Enabled = true;
                _btnUpdate.Enabled = CanSetDeduction();
                _btnAdd.Enabled = false;
                SetBtnBackColors();
            }
        }
        /// <summary>
        /// Runs on SelectedValueChanged of the type list and switches the dialog to type mode.
        /// </summary>
        private void OnDeductionTypeSelected(object sender, EventArgs e)
        {
            // Picking a type drops any selected row, so Delete and Update cannot act on a stale
            // item.
            _deductionItem = null;
            _deductionTypeSelected = true;
            _deductionSelected = false;

            string deductionType = (string)_lbDeductionTypes.SelectedItem;
            _ToolTip.Set(string.Format("Deduction Type {0} Selected.", deductionType));
            VolumeDeductionType volumeDeductionType = _deductionTypeMap[deductionType];
            SetMetadata(volumeDeductionType);
            // Checked after SetMetadata has laid out the boxes, so the answer reflects the new
            // type's requirements and the prefilled log length.
            _btnAdd.Enabled = CanSetDeduction();
            _btnUpdate.Enabled = _btnDelete.Enabled = false;
            SetBtnBackColors();
        }
        /// <summary>
        /// Function keys act only while the matching button is enabled. The return value reports
        /// whether the key was handled.
        /// </summary>
        protected override bool OnF2()
        {
            if (_btnAdd.Enabled)
                OnBtnAddClick(null, null);

            return _btnAdd.Enabled;
        }
        /// <summary>
        /// Same pattern as F2, for the Update button.
        /// </summary>
        protected override bool OnF3()
        {
            if (_btnUpdate.Enabled)
                OnBtnUpdateClick(null, null);

            return _btnUpdate.Enabled;
        }
        /// <summary>
        /// Same pattern as F2, for the Delete button.
        /// </summary>
        protected override bool OnF4()
        {
            if (_btnDelete.Enabled)
                OnBtnDeleteClick(null, null);

            return _btnDelete.Enabled;
        }
        /// <summary>
        /// Same pattern as F2, for the reset button.
        /// </summary>
        protected override bool OnF5()
        {
            if (_btnResetToZero.Enabled)
                OnBtnResetToZeroClick(null, null);

            return _btnResetToZero.Enabled;
        }
        /// <summary>
        /// Order matters here. The base loads first, the boxes are cleared and the types listed
        /// before any handler is attached, and the log labels come last.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            // The boxes are cleared before the TextChanged handlers are attached, so the clearing
            // does not trigger validation.
            InitializeArgControls();
            // Adding the keys raises no type handling, because OnDeductionTypeSelected is attached
            // on the next line. The list shows the keys in the dictionary's enumeration order.
            _deductionTypeMap.Keys.ToObjectArray().ForEach(key => _lbDeductionTypes.Items.Add(key));
            _lbDeductionTypes.SelectedValueChanged += OnDeductionTypeSelected;
            _lvDeductions.SelectedIndexChanged += OnDeductionSelected;
            _btnDelete.Click += OnBtnDeleteClick;
            _tbArg0.TextChanged += OnArgTextChanged;
            _tbArg1.TextChanged += OnArgTextChanged;
            _tbArg2.TextChanged += OnArgTextChanged;
            _tbArg3.TextChanged += OnArgTextChanged;
            _tbArg4.TextChanged += OnArgTextChanged;
            _btnAdd.Click += OnBtnAddClick;
            _btnUpdate.Click += OnBtnUpdateClick;
            _btnResetToZero.Click += OnBtnResetToZeroClick;
            // This runs after the handlers are attached and sets LogLength, which
            // SetLogLengthArgMetadata later puts into box 0.
            SetLogAssessmentLabels();
            _lbDeductionTypes.Focus();
        }
        /// <summary>
        /// The colors come from Theme and depend only on Enabled. Callers run this after changing
        /// Enabled so that the look follows the state.
        /// </summary>
        private void SetBtnBackColor(Button btn)
        {
            var btnBackColor = btn.Enabled ? Theme.ButtonBackColor : Theme.DisabledBackColor;
            btn.ForeColor = btn.Enabled ? Theme.ForeColor : Theme.DisabledForeColor;

            // Refresh is called only when the color actually changes, to avoid needless redraws.
            if (btnBackColor != btn.BackColor)
            {
                btn.BackColor = btnBackColor;
                btn.Refresh();
            }
        }
        /// <summary>
        /// Called after every change to the buttons' Enabled state.
        /// </summary>
        private void SetBtnBackColors()
        {
            SetBtnBackColor(_btnAdd);
            SetBtnBackColor(_btnDelete);
            SetBtnBackColor(_btnResetToZero);
            SetBtnBackColor(_btnUpdate);
        }
        /// <summary>
        /// Box 2 takes one of four roles by type: deduction depth here, defect thickness, rot
        /// diameter or deduction length. Each helper loads that role's metadata before showing the
        /// pair.
        /// </summary>
        private void SetDeductionDepthArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.DeductionDepthArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.DeductionDepthArg);
            _lblArg2.Visible = true;
            _tbArg2.Visible = true;
        }
        /// <summary>
        /// Box 3 holds either the deduction diameter, as here, or the deduction width.
        /// CanSetDeduction checks the diameter directly against box 1 and the width as part of the
        /// depth-and-width test.
        /// </summary>
        private void SetDeductionDiameterArgMetadata()
        {
            _lblArg3.SetMetadata(NetFactorViewMetadata.DeductionDiameterArgLabel);
            _tbArg3.SetMetadata(NetFactorViewMetadata.DeductionDiameterArg);
            _lblArg3.Visible = true;
            _tbArg3.Visible = true;
        }
        /// <summary>
        /// The deduction length goes to box 1, 2 or 4 depending on the type, so the caller passes
        /// the pair to use. CanSetDeduction compares whichever box that is with box 0.
        /// </summary>
        private void SetDeductionLengthArgMetadata(MetadataLabel label, MetadataTextBox textBox)
        {
            label.SetMetadata(NetFactorViewMetadata.DeductionLengthArgLabel);
            textBox.SetMetadata(NetFactorViewMetadata.DeductionLengthArg);
            label.Visible = true;
            textBox.Visible = true;
        }
        /// <summary>
        /// Used only for the depth-and-width types, alongside SetDeductionDepthArgMetadata in box
        /// 2.
        /// </summary>
        private void SetDeductionWidthArgMetadata()
        {
            _lblArg3.SetMetadata(NetFactorViewMetadata.DeductionWidthArgLabel);
            _tbArg3.SetMetadata(NetFactorViewMetadata.DeductionWidthArg);
            _lblArg3.Visible = true;
            _tbArg3.Visible = true;
        }
        /// <summary>
        /// Used for tapped knot and blue stain, where box 2 must not exceed the log diameter in box
        /// 1.
        /// </summary>
        private void SetDefectThicknessArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.DefectThicknessArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.DefectThicknessArg);
            _lblArg2.Visible = true;
            _tbArg2.Visible = true;
        }
        /// <summary>
        /// Used by Add and Update for every refusal, whether the calculator's result is out of
        /// range or the new total would pass 100. The message goes both to the tooltip bar and
        /// through Msg.Bang.
        /// </summary>
        private void SetErrorToolTip()
        {
            _ToolTip.Set("Invalid Net Factor parameters or total NF will exceed 100%.", ErrorType.Error);
            Msg.Bang("Invalid Net Factor parameters or total NF will exceed 100%.");
        }
        /// <summary>
        /// Only Add uses this. The row is still added at 0 after the message.
        /// </summary>
        private void SetZeroToolTip()
        {
            _ToolTip.Set("Parameters entered for this factor calculate zero loss.", ErrorType.Error);
            Msg.Bang("Parameters entered for this factor calculate zero loss.");
        } 
        private void SetLogAssessmentLabels()
        {
            // Without a log assessment, the net factor cannot be shown and LogLength stays null.
            if (LogAssessment != null && CurrentTree != null)
            {
                _lblLogNumberValue.Text = LogAssessment.LogNumber.ToString(CultureInfo.InvariantCulture);
                _lblLogGradeValue.Text = LogAssessment.Grade;
                // A stored length of 99 is not used as it stands. The length is then the tree's
                // total height minus the summed lengths of its logs whose length is not 99. For
                // example, a height of 30 with logs of 10 and 8 gives 12.
                LogLength =
                    LogAssessment.Length != 99 ?
                        LogAssessment.Length :
                        Convert.ToInt32(CurrentTree.TotalHeight -
                            CurrentTree.LogAssessments.Where(la => la.Length != 99).Sum(la => la.Length));
                _lblLogLengthValue.Text = LogLength.ToString();
                // With no percent sound stored yet, the log counts as fully sound: percent sound
                // is 100 and the shown net factor is 0.
                PercentSound = LogAssessment.PercentSound ?? 100;
                _lblTotalNFValue.Text = (100 - PercentSound).ToString(CultureInfo.InvariantCulture);
            }
            else
                _lblTotalNFValue.Text = "Unable to Calc";
        }
        /// <summary>
        /// Box 1 is the log diameter for every type that shows it, and the depth, thickness, rot
        /// and deduction diameter checks all compare against it.
        /// </summary>
        private void SetLogDiameterArgMetadata()
        {
            _lblArg1.SetMetadata(NetFactorViewMetadata.LogDiameterArgLabel);
            _tbArg1.SetMetadata(NetFactorViewMetadata.LogDiameterArg);
            _lblArg1.Visible = true;
            _tbArg1.Visible = true;
        }
        /// <summary>
        /// Box 0 gets LogLength as its text, so for the types that show it the log's length is
        /// filled in. Box 0 then passes ArgIsValid whenever that length is above zero.
        /// </summary>
        private void SetLogLengthArgMetadata()
        {
            _lblArg0.SetMetadata(NetFactorViewMetadata.LogLengthArgLabel);
            _tbArg0.SetMetadata(NetFactorViewMetadata.LogLengthArg);
            // LogLength is nullable, so a null length leaves this box empty.
            _tbArg0.Text = LogLength.ToString();
            _lblArg0.Visible = true;
            _tbArg0.Visible = true;
        }
        /// <summary>
        /// Applies metadata to the fixed header labels and the four buttons. The argument boxes get
        /// theirs per type in the overload below.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();
            var netFactorViewMetadata = NetFactorViewMetadata;
            _lblLog.SetMetadata(netFactorViewMetadata.LogNumber);
            _lblLogNumberValue.SetMetadata(netFactorViewMetadata.LogNumber);
            _lblLogGrade.SetMetadata(netFactorViewMetadata.Grade);
            _lblLogGradeValue.SetMetadata(netFactorViewMetadata.Grade);
            _lblLogLength.SetMetadata(netFactorViewMetadata.Length);
            _lblLogLengthValue.SetMetadata(netFactorViewMetadata.Length);
            _lblTotalNF.SetMetadata(netFactorViewMetadata.TotalNf);
            _lblTotalNFValue.SetMetadata(netFactorViewMetadata.TotalNf);
            _lblTotalNFValue.SetMetadata(netFactorViewMetadata.TotalNf);
            _btnAdd.SetMetadata(netFactorViewMetadata.BtnAdd);
            _btnDelete.SetMetadata(netFactorViewMetadata.BtnDelete);
            _btnUpdate.SetMetadata(netFactorViewMetadata.BtnUpdate);
            _btnResetToZero.SetMetadata(netFactorViewMetadata.BtnResetToZero);
        }
        /// <summary>
        /// Lays out the argument boxes for one deduction type. Both selection handlers call it, so
        /// type mode and row mode start from the same layout.
        /// </summary>
        private void SetMetadata(VolumeDeductionType volumeDeductionType)
        {
            // Setting box text below raises TextChanged. While this flag is true, OnArgTextChanged
            // returns at once, so validation and button states are not run on half-built input.
            // The flag must be cleared at the end.
            _inSetMetadata = true;
            // InitializeArgControls clears all five boxes straight after this. Box 0 therefore
            // ends up empty unless SetLogLengthArgMetadata then fills it with LogLength.
            _tbArg0.Text = CurrentTree.TotalHeight.ToString();
            _tbArg1.Text = _tbArg2.Text = _tbArg3.Text = _tbArg4.Text = null;
            InitializeArgControls();

            // The boxes made visible here must match the per-type checks in CanSetDeduction.
            // ArgIsValid treats hidden boxes as invalid, so a type whose needed box is not shown
            // can never be added.
            switch (volumeDeductionType)
            {
                // These four show only the log length box, and CanSetDeduction does not check it.
                case VolumeDeductionType.FormDeductionSweep:
                case VolumeDeductionType.MechanicalDeductionSkid:
                case VolumeDeductionType.MechanicalDeductionBluntEnd:
                case VolumeDeductionType.MechanicalDeductionEnd:
                    SetLogLengthArgMetadata();
                    break;
                case VolumeDeductionType.TappedKnot:
                case VolumeDeductionType.BlueStain:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDefectThicknessArgMetadata();
                    break;
                // No box is shown. CanSetDeduction accepts these types at once, except split
                // sound, which it never accepts.
                case VolumeDeductionType.FormDeductionProtrusion:
                case VolumeDeductionType.MechanicalDeductionCrooked:
                case VolumeDeductionType.MechanicalDeductionSnipe:
                case VolumeDeductionType.MechanicalDeductionSplitSound:
                case VolumeDeductionType.MechanicalDeductionNotDoteAndHammered:
                    break;
                // Only box 0 is shown, and it holds the percentage, not the log length.
                case VolumeDeductionType.ButtRotPercentVolumeDeduction:
                    SetPercentDeductionArgMetadata();
                    break;
                case VolumeDeductionType.ExcessiveTaperPretendDeduction:
                case VolumeDeductionType.TongueAndGroove:
                    SetLogLengthArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg1, _tbArg1);
                    break;
                // Box 0 holds the log length, box 1 the log diameter and box 2 the rot diameter,
                // matching the Arg1 >= Arg2 check.
                case VolumeDeductionType.ButtRotTruck:
                case VolumeDeductionType.SingleButtRotPercentVolumeDeduction:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetRotDiameterArgMetadata();
                    break;
                case VolumeDeductionType.ShakeAndChecks:
                case VolumeDeductionType.LargeCornerDeduction:
                case VolumeDeductionType.Sweep:
                case VolumeDeductionType.FrostCrack:
                case VolumeDeductionType.Knot:
                case VolumeDeductionType.Wane:
                case VolumeDeductionType.RectangularDeduction:
                case VolumeDeductionType.LargeFlatWoodpecker:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg2, _tbArg2);
                    SetDeductionDiameterArgMetadata();
                    break;
                case VolumeDeductionType.Crack:
                case VolumeDeductionType.BreastHighBurl:
                case VolumeDeductionType.FlatWoodpecker:
                case VolumeDeductionType.IrregularDeduction:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDeductionDepthArgMetadata();
                    SetDeductionWidthArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg4, _tbArg4);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("volumeDeductionType", "This is an invalid deduction type.");
            }
            _inSetMetadata = false;
        }
        /// <summary>
        /// SetLogLengthArgMetadata is not called for this type, so box 0 stays empty after
        /// InitializeArgControls and the user types the percentage.
        /// </summary>
        private void SetPercentDeductionArgMetadata()
        {
            _lblArg0.SetMetadata(NetFactorViewMetadata.PercentDeductionArgLabel);
            _tbArg0.SetMetadata(NetFactorViewMetadata.PercentDeductionArg);
            _lblArg0.Visible = true;
            _tbArg0.Visible = true;
        }
        /// <summary>
        /// Box 2 as rot diameter is compared with the log diameter in box 1 for both butt rot
        /// types.
        /// </summary>
        private void SetRotDiameterArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.RotDiameterArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.RotDiameterArg);
            _lblArg2.Visible = true;
            _tbArg2.Visible = true;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnResetToZero = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnDelete = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnUpdate = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnAdd = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._lbDeductionTypes = new System.Windows.Forms.ListBox();
            this._lvDeductions = new System.Windows.Forms.ListView();
            this.DefectType = new System.Windows.Forms.ColumnHeader();
            this.PercentDefect = new System.Windows.Forms.ColumnHeader();
            this._lblArg0 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg0 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbArg1 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg2 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg4 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg4 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg3 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg3 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLog = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogNumberValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogGrade = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogGradeValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogLengthValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTotalNF = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTotalNFValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this.SuspendLayout();
            // 
            // _btnResetToZero
            // 
            this._btnResetToZero.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnResetToZero.Location = new System.Drawing.Point(276, 378);
            this._btnResetToZero.Name = "_btnResetToZero";
            this._btnResetToZero.Size = new System.Drawing.Size(80, 56);
            this._btnResetToZero.TabIndex = 15;
            this._btnResetToZero.TabStop = false;
            this._btnResetToZero.Text = "NF=0\r\nF5";
            // 
            // _btnDelete
            // 
            this._btnDelete.Enabled = false;
            this._btnDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnDelete.Location = new System.Drawing.Point(190, 378);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(80, 56);
            this._btnDelete.TabIndex = 14;
            this._btnDelete.TabStop = false;
            this._btnDelete.Text = "Del\r\nF4";
            // 
            // _btnUpdate
            // 
            this._btnUpdate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnUpdate.Location = new System.Drawing.Point(104, 378);
            this._btnUpdate.Name = "_btnUpdate";
            this._btnUpdate.Size = new System.Drawing.Size(80, 56);
            this._btnUpdate.TabIndex = 13;
            this._btnUpdate.TabStop = false;
            this._btnUpdate.Text = "Update\r\nF3";
            // 
            // _btnAdd
            // 
            this._btnAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnAdd.Location = new System.Drawing.Point(18, 378);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(80, 56);
            this._btnAdd.TabIndex = 12;
            this._btnAdd.TabStop = false;
            this._btnAdd.Text = "Add\r\nF2";
            // 
            // _lbDeductionTypes
            // 
            this._lbDeductionTypes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lbDeductionTypes.Location = new System.Drawing.Point(373, 65);
            this._lbDeductionTypes.Name = "_lbDeductionTypes";
            this._lbDeductionTypes.Size = new System.Drawing.Size(203, 379);
            this._lbDeductionTypes.TabIndex = 11;
            this._lbDeductionTypes.TabStop = false;
            // 
            // _lvDeductions
            // 
            this._lvDeductions.Columns.Add(this.DefectType);
            this._lvDeductions.Columns.Add(this.PercentDefect);
            this._lvDeductions.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lvDeductions.FullRowSelect = true;
            this._lvDeductions.Location = new System.Drawing.Point(4, 65);
            this._lvDeductions.Name = "_lvDeductions";
            this._lvDeductions.Size = new System.Drawing.Size(363, 110);
            this._lvDeductions.TabIndex = 9;
            this._lvDeductions.View = System.Windows.Forms.View.Details;
            // 
            // DefectType
            // 
            this.DefectType.Text = "Type";
            this.DefectType.Width = 234;
            // 
            // PercentDefect
            // 
            this.PercentDefect.Text = "Value";
            this.PercentDefect.Width = 124;
            // 
            // _lblArg0
            // 
            this._lblArg0.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblArg0.Location = new System.Drawing.Point(25, 178);
            this._lblArg0.Name = "_lblArg0";
            this._lblArg0.Size = new System.Drawing.Size(242, 25);
            this._lblArg0.Text = "Deduction Diameter (cm):";
            this._lblArg0.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbArg0
            // 
            this._tbArg0.Location = new System.Drawing.Point(268, 178);
            this._tbArg0.Name = "_tbArg0";
            this._tbArg0.Size = new System.Drawing.Size(70, 20);
            this._tbArg0.TabIndex = 18;
            this._tbArg0.Text = "99.9";
            // 
            // _tbArg1
            // 
            this._tbArg1.Location = new System.Drawing.Point(268, 217);
            this._tbArg1.Name = "_tbArg1";
            this._tbArg1.Size = new System.Drawing.Size(70, 20);
            this._tbArg1.TabIndex = 20;
            this._tbArg1.Text = "99.9";
            // 
            // _lblArg1
            // 
            this._lblArg1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblArg1.Location = new System.Drawing.Point(25, 217);
            this._lblArg1.Name = "_lblArg1";
            this._lblArg1.Size = new System.Drawing.Size(242, 25);
            this._lblArg1.Text = "Deduction Diameter (cm):";
            this._lblArg1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbArg2
            // 
            this._tbArg2.Location = new System.Drawing.Point(268, 255);
            this._tbArg2.Name = "_tbArg2";
            this._tbArg2.Size = new System.Drawing.Size(70, 20);
            this._tbArg2.TabIndex = 22;
            this._tbArg2.Text = "99.9";
            // 
            // _lblArg2
            // 
            this._lblArg2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblArg2.Location = new System.Drawing.Point(25, 254);
            this._lblArg2.Name = "_lblArg2";
            this._lblArg2.Size = new System.Drawing.Size(242, 25);
            this._lblArg2.Text = "Deduction Diameter (cm):";
            this._lblArg2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbArg4
            // 
            this._tbArg4.Location = new System.Drawing.Point(268, 334);
            this._tbArg4.Name = "_tbArg4";
            this._tbArg4.Size = new System.Drawing.Size(51, 20);
            this._tbArg4.TabIndex = 24;
            this._tbArg4.Text = "99.9";
            // 
            // _lblArg4
            // 
            this._lblArg4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblArg4.Location = new System.Drawing.Point(25, 334);
            this._lblArg4.Name = "_lblArg4";
            this._lblArg4.Size = new System.Drawing.Size(242, 27);
            this._lblArg4.Text = "Deduction Diameter (cm):";
            this._lblArg4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbArg3
            // 
            this._tbArg3.Location = new System.Drawing.Point(268, 294);
            this._tbArg3.Name = "_tbArg3";
            this._tbArg3.Size = new System.Drawing.Size(70, 20);
            this._tbArg3.TabIndex = 28;
            this._tbArg3.Text = "99.9";
            this._tbArg3.TextChanged += new System.EventHandler(this._tbArg3_TextChanged);
            // 
            // _lblArg3
            // 
            this._lblArg3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblArg3.Location = new System.Drawing.Point(25, 293);
            this._lblArg3.Name = "_lblArg3";
            this._lblArg3.Size = new System.Drawing.Size(242, 25);
            this._lblArg3.Text = "Deduction Diameter (cm):";
            this._lblArg3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblLog
            // 
            this._lblLog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLog.Location = new System.Drawing.Point(21, 36);
            this._lblLog.Name = "_lblLog";
            this._lblLog.Size = new System.Drawing.Size(48, 23);
            this._lblLog.Text = "Log:";
            this._lblLog.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblLogNumberValue
            // 
            this._lblLogNumberValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogNumberValue.Location = new System.Drawing.Point(75, 36);
            this._lblLogNumberValue.Name = "_lblLogNumberValue";
            this._lblLogNumberValue.Size = new System.Drawing.Size(13, 23);
            this._lblLogNumberValue.Text = "1";
            // 
            // _lblLogGrade
            // 
            this._lblLogGrade.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogGrade.Location = new System.Drawing.Point(110, 36);
            this._lblLogGrade.Name = "_lblLogGrade";
            this._lblLogGrade.Size = new System.Drawing.Size(70, 23);
            this._lblLogGrade.Text = "Grade:";
            this._lblLogGrade.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblLogGradeValue
            // 
            this._lblLogGradeValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogGradeValue.Location = new System.Drawing.Point(180, 36);
            this._lblLogGradeValue.Name = "_lblLogGradeValue";
            this._lblLogGradeValue.Size = new System.Drawing.Size(20, 23);
            this._lblLogGradeValue.Text = "Y";
            // 
            // _lblLogLength
            // 
            this._lblLogLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogLength.Location = new System.Drawing.Point(200, 36);
            this._lblLogLength.Name = "_lblLogLength";
            this._lblLogLength.Size = new System.Drawing.Size(80, 23);
            this._lblLogLength.Text = "Length:";
            // 
            // _lblLogLengthValue
            // 
            this._lblLogLengthValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogLengthValue.Location = new System.Drawing.Point(280, 36);
            this._lblLogLengthValue.Name = "_lblLogLengthValue";
            this._lblLogLengthValue.Size = new System.Drawing.Size(50, 30);
            // 
            // _lblTotalNF
            // 
            this._lblTotalNF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblTotalNF.Location = new System.Drawing.Point(340, 36);
            this._lblTotalNF.Name = "_lblTotalNF";
            this._lblTotalNF.Size = new System.Drawing.Size(60, 23);
            this._lblTotalNF.Text = "NF:";
            // 
            // _lblTotalNFValue
            // 
            this._lblTotalNFValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblTotalNFValue.Location = new System.Drawing.Point(400, 36);
            this._lblTotalNFValue.Name = "_lblTotalNFValue";
            this._lblTotalNFValue.Size = new System.Drawing.Size(60, 23);
            this._lblTotalNFValue.Text = "100";
            this._lblTotalNFValue.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lbTooltip
            // 
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbTooltip.ForeColor = System.Drawing.Color.White;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(640, 34);
            // 
            // NetFactorDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this._lblTotalNFValue);
            this.Controls.Add(this._lblTotalNF);
            this.Controls.Add(this._lblLogLengthValue);
            this.Controls.Add(this._lblLogLength);
            this.Controls.Add(this._lblLogGradeValue);
            this.Controls.Add(this._lblLogGrade);
            this.Controls.Add(this._lblLogNumberValue);
            this.Controls.Add(this._lblLog);
            this.Controls.Add(this._tbArg3);
            this.Controls.Add(this._lblArg3);
            this.Controls.Add(this._tbArg4);
            this.Controls.Add(this._lblArg4);
            this.Controls.Add(this._tbArg2);
            this.Controls.Add(this._lblArg2);
            this.Controls.Add(this._tbArg1);
            this.Controls.Add(this._lblArg1);
            this.Controls.Add(this._tbArg0);
            this.Controls.Add(this._lblArg0);
            this.Controls.Add(this._btnResetToZero);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnUpdate);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._lbDeductionTypes);
            this.Controls.Add(this._lvDeductions);
            this.Controls.Add(this.lbTooltip);
            this.Name = "NetFactorDlg";
            this.Text = "Net Factor";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
