/*
 * Lets the user build a list of volume deductions for one log and turns their sum into the log's
 * net factor and sound percent. Choosing a type in the type list rebuilds the argument boxes for
 * that type. Each later edit re-runs CanSetDeduction, which checks the values against the log and
 * enables Add or Update. Add and Update ask the IDefectCalculator for a percent, keep the total at
 * or below 100, and store the result both in a list row and in that row's NetFactorItem tag. After
 * each add, update, delete or reset, the total is summed from the tags, and 100 minus that total
 * is written to the dialog's Value and to the LogAssessment. Two flags record whether a type or an
 * existing row was picked last, and a third silences validation while the boxes are rewritten.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Tool;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// Holds its working state in two lists. In the type list, each entry is a name from
    /// _deductionTypeMap. In the deduction list, each row carries the type name as Text, the
    /// percent as its second column and a NetFactorItem in Tag. Five argument label and box pairs
    /// are reused across types; which ones are shown, and what each one means, depends on the type
    /// chosen.
    /// </summary>
    public class NetFactorDlg : MetadataDialog
    {
        /// <summary>
        /// Maps each enum member's ToName text to the member. The same strings fill the type list
        /// and become row Text, so every lookup by a displayed string goes back through this map.
        /// </summary>
        private readonly Dictionary<string, VolumeDeductionType> _deductionTypeMap;
        private readonly IDefectCalculator _defectCalculator;
        /// <summary>
        /// Row that Update and Delete act on. It is set when a row is selected and cleared when a
        /// type is chosen, on delete and on reset.
        /// </summary>
        private ListViewItem _deductionItem;
        /// <summary>
        /// Track which list was picked from last. CanSetDeduction and the button handlers read them
        /// to decide whether the arguments belong to a new type or to an existing row. After either
        /// selection handler runs, only one of them is true.
        /// </summary>
        private bool _deductionSelected;
        private bool _deductionTypeSelected;
        /// <summary>
        /// True while SetMetadata(VolumeDeductionType) rewrites the argument boxes, so
        /// OnArgTextChanged skips validation and its warnings for those programmatic text changes.
        /// </summary>
        private bool _inSetMetadata;
        private System.ComponentModel.IContainer components;
        private MetadataButton _btnAdd;
        private MetadataButton _btnDelete;
        private MetadataButton _btnResetToZero;
        private MetadataButton _btnUpdate;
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
        private ListView _lvDeductions;
        private MetadataTextBox _tbArg0;
        private MetadataTextBox _tbArg1;
        private MetadataTextBox _tbArg2;
        private MetadataTextBox _tbArg3;
        private MetadataTextBox _tbArg4;
        private ColumnHeader DefectType;
        private ToolTipLabel lbTooltip;
        private ColumnHeader PercentDefect;

        public NetFactorDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the type map from every public static field of VolumeDeductionType through
        /// GetValues. ToDictionary throws ArgumentException if two members produce the same ToName
        /// text.
        /// </summary>
        public NetFactorDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
            IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange,
            ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider,
            IDefectCalculator defectCalculator, LogAssessment logAssessment, bool isReadOnly)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            _defectCalculator = defectCalculator;
            _deductionTypeMap = GetValues(default(VolumeDeductionType))
                .Cast<VolumeDeductionType>().ToDictionary(item => item.ToName(), item => item);

            LogAssessment = logAssessment;
            IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Each ArgN parses its text box on every read, so it reflects the current text. Each
        /// ArgNIsValid also requires the box to be visible and the value to be above zero, so a
        /// hidden box, a blank box or 0 fails.
        /// </summary>
        private float? Arg0 => GetArg(_tbArg0);
        private bool Arg0IsValid => ArgIsValid(_tbArg0, Arg0);
        private float? Arg1 => GetArg(_tbArg1);
        private bool Arg1IsValid => ArgIsValid(_tbArg1, Arg1);
        private float? Arg2 => GetArg(_tbArg2);
        private bool Arg2IsValid => ArgIsValid(_tbArg2, Arg2);
        private float? Arg3 => GetArg(_tbArg3);
        private bool Arg3IsValid => ArgIsValid(_tbArg3, Arg3);
        private float? Arg4 => GetArg(_tbArg4);
        private bool Arg4IsValid => ArgIsValid(_tbArg4, Arg4);
        /// <summary>
        /// Falls back to a new empty TreeDetailVm when the global has no current tree, so callers
        /// always get an object.
        /// </summary>
        public TreeDetailVm CurrentTree => _Global.TreeDetail ?? new TreeDetailVm();
        private LogAssessment LogAssessment { get; set; }
        /// <summary>
        /// Length shown for the log. It is set by SetLogAssessmentLabels and used to prefill the
        /// log length argument.
        /// </summary>
        public int? LogLength { get; private set; }
        private NetFactorViewMetadata NetFactorViewMetadata => (NetFactorViewMetadata)_Metadata;
        public int PercentSound { get; private set; }

        private void _tbArg3_TextChanged(object sender, EventArgs e)
        {
        }

        private bool ArgIsValid(MetadataTextBox textBox, float? arg)
        {
            // For example, text "0" parses to 0 and fails, while "12.5" in a visible box passes.
            return textBox.Visible && arg != null && arg.Value > 0;
        }

        /// <summary>
        /// Recomputes the total from the list rows and writes the sound percent to three places:
        /// the dialog's Value, the LogAssessment and PercentSound. With rows of 20 and 15, the
        /// label shows 35 and all three become 65. LogAssessment must be non-null when this runs.
        /// </summary>
        private void CalculateTotalNetFactor()
        {
            var netFactor = NetFactor();
            _lblTotalNFValue.Text = netFactor.ToString(CultureInfo.InvariantCulture);
            Value = LogAssessment.PercentSound = PercentSound = 100 - netFactor;
        }

        /// <summary>
        /// Decides whether the argument values fit the current type and, when they do not, shows a
        /// warning both in the tooltip bar and as a message box. The type comes from the type list
        /// when a type was chosen last, otherwise from the first selected deduction row. With
        /// neither, the result is false and no message is shown.
        /// </summary>
        private bool CanSetDeduction()
        {
            object item = _deductionTypeSelected
                ? _lbDeductionTypes.SelectedItem
                : _lvDeductions.SelectedIndices.Count > 0
                    ? (object)_lvDeductions.Items[_lvDeductions.SelectedIndices[0]]
                    : null;
            var valid = item != null;

            if (valid)
            {
                if (!_deductionTypeSelected)
                {
                    // The row's Text holds the type name, which is the key into _deductionTypeMap.
                    item = _lvDeductions.Items[_lvDeductions.SelectedIndices[0]].Text;
                }

                // A name that is not in the map throws KeyNotFoundException.
                var volumeDeductionType = _deductionTypeMap[(string)item];

                switch (volumeDeductionType)
                {
                    // These types show only the prefilled log length, and it is not checked here.
                    case VolumeDeductionType.BrokenTop:
                    case VolumeDeductionType.Crook:
                    case VolumeDeductionType.Fork:
                    case VolumeDeductionType.RootRot:
                        break;

                    // Needs the log length, the log diameter in Arg1 and the rot diameter in Arg2.
                    // The rot may not be wider than the log: 40 against a rot of 45 fails, while
                    // 45 against 45 passes.
                    case VolumeDeductionType.ButtRot:
                    case VolumeDeductionType.ButtRottGuide:
                        valid = Arg0IsValid && Arg1IsValid &&
                                Arg2IsValid;
                        if (valid)
                        {
                            valid = Arg1 >= Arg2;
                            if (!valid)
                            {
                                _ToolTip.Set("Butt rot diameter exceeds log diameter.", ErrorType.Warning);
                                Msg.Bang("Butt rot diameter exceeds log diameter.");
                            }
                        }

                        break;

                    // These types can never be added or updated from this dialog.
                    case VolumeDeductionType.NetFactor50:
                    case VolumeDeductionType.Other:
                        valid = false;
                        break;

                    // No arguments are shown for these types and none are checked.
                    case VolumeDeductionType.BlindConk:
                    case VolumeDeductionType.Conk:
                    case VolumeDeductionType.LargeRottenBranch:
                        break;

                    // Only Arg2 is shown, as a percent. It must lie strictly between 0 and 100, so
                    // 100 fails and 99.5 passes.
                    case VolumeDeductionType.DirectDeductionPercent:
                        valid = Arg2IsValid;
                        if (valid)
                        {
                            valid = Arg2 > 0 && Arg2 < 100;
                            if (!valid)
                            {
                                _ToolTip.Set("The percentage entered is not valid.", ErrorType.Warning);
                                Msg.Bang("The percentage entered is not valid.");
                            }
                        }

                        break;

                    // Arg0 is the log length and Arg1 the deduction length, so a deduction of 6 on
                    // a log of 5 fails.
                    case VolumeDeductionType.LogVsDeductLength:
                    case VolumeDeductionType.FrostCrack:
                        valid = Arg0IsValid && Arg1IsValid;
                        if (valid)
                        {
                            valid = Arg0 >= Arg1;
                            if (!valid)
                            {
                                _ToolTip.Set("The deduction length exceeds the log length.", ErrorType.Warning);
                                Msg.Bang("The deduction length exceeds the log length.");
                            }
                        }

                        break;

                    // Arg2 is a defect thickness, compared with the log diameter in Arg1.
                    case VolumeDeductionType.SapRot:
                    case VolumeDeductionType.DeadTop:
                        valid = Arg0IsValid && Arg1IsValid &&
                                Arg2IsValid;
                        if (valid)
                        {
                            valid = Arg1 >= Arg2;
                            if (!valid)
                            {
                                _ToolTip.Set("Defect thickness exceeds log diameter.", ErrorType.Warning);
                                Msg.Bang("Defect thickness exceeds log diameter.");
                            }
                        }

                        break;

                    // Arg2 and Arg3 are the deduction length and diameter. Each is compared with
                    // the log's length in Arg0 and its diameter in Arg1.
                    case VolumeDeductionType.ConicalCatFace:
                    case VolumeDeductionType.ConicalScar:
                    case VolumeDeductionType.ConicalVolume:
                    case VolumeDeductionType.CylindricalCatFace:
                    case VolumeDeductionType.CylindricalScar:
                    case VolumeDeductionType.CylindricalVolume:
                    case VolumeDeductionType.Sounding:
                    case VolumeDeductionType.ScarNonMeasureable:
                        valid = Arg0IsValid && Arg1IsValid &&
                                Arg2IsValid && Arg3IsValid;
                        if (valid)
                        {
                            valid = Arg0 >= Arg2 && Arg1 >= Arg3;
                            if (!valid)
                            {
                                _ToolTip.Set("Deduction length or diameter exceeds log's values.", ErrorType.Warning);
                                Msg.Bang("Deduction length or diameter exceeds log's values.");
                            }
                        }

                        break;

                    case VolumeDeductionType.PyramidalCatFace:
                    case VolumeDeductionType.BoxCatFace:
                    case VolumeDeductionType.BoxScar:
                    case VolumeDeductionType.BoxVolume:
                        valid = Arg0IsValid && Arg1IsValid &&
                                Arg2IsValid && Arg3IsValid &&
                                Arg4IsValid;
                        if (valid)
                        {
                            // Arg2 and Arg3 are the depth and width, and Arg4 is the deduction
                            // length. Depth and width pass together when their squares sum to no
                            // more than the square of the log diameter. For a diameter of 50,
                            // depth 30 and width 40 give 900 + 1600 = 2500, exactly 50 squared, so
                            // they pass; a width of 41 fails.
                            valid = Arg0 >= Arg4 && Arg1 * Arg1 >= Arg2 * Arg2 + Arg3 * Arg3;
                            if (!valid)
                            {
                                _ToolTip.Set(
                                    "Deduction length or depth+width combo exceeds the log's values.",
                                    ErrorType.Warning);
                                Msg.Bang("Deduction length or depth+width combo exceeds the log's values.");
                            }
                        }

                        break;

                    // Any member not listed above throws instead of returning a result.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(volumeDeductionType),
                            @"This is an invalid deduction type.");
                }
            }

            // A passing check overwrites the tooltip, replacing any earlier warning shown there.
            if (valid)
            {
                _ToolTip.Set("The values for the deduction are valid.");
            }

            return valid;
        }

        /// <summary>
        /// Returns null when the text cannot be parsed, including null or empty text. float.Parse
        /// uses the current culture, so the decimal separator it expects follows the machine's
        /// settings.
        /// </summary>
        private float? GetArg(MetadataTextBox textBox)
        {
            float? result = null;
            try
            {
                result = float.Parse(textBox.Text);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Reads every public static field of the argument's enum type, which are its named
        /// members, and boxes each value as Enum. Only the argument's type matters, not its value.
        /// </summary>
        public IEnumerable<Enum> GetValues(Enum enumeration)
        {
            return enumeration.GetType().GetFields(System.Reflection.BindingFlags.Public |
                                                   System.Reflection.BindingFlags.Static)
                .Select(fieldInfo => (Enum)fieldInfo.GetValue(enumeration)).ToList();
        }

        /// <summary>
        /// Creates the controls before base.Initialize runs, so anything that base step does with
        /// this dialog's controls finds them in place.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Hides every argument label and box and clears their text. Callers then show only the
        /// fields the chosen type uses.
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

            _tbArg0.Text = null;
            _tbArg1.Text = null;
            _tbArg2.Text = null;
            _tbArg3.Text = null;
            _tbArg4.Text = null;
        }

        /// <summary>
        /// Sums PercentDefect from each row's Tag, so every row must carry a NetFactorItem. An
        /// empty list gives 0.
        /// </summary>
        private int NetFactor()
        {
            return _lvDeductions.Items.Cast<ListViewItem>()
                .Select(item => ((NetFactorItem)item.Tag).PercentDefect).Sum();
        }

        /// <summary>
        /// Runs on every keystroke in any argument box, so the warnings from CanSetDeduction can
        /// appear while a value is still being typed. Add needs a picked type, Update needs a
        /// picked row, and both need valid arguments. Delete depends only on a row being picked.
        /// </summary>
        private void OnArgTextChanged(object sender, EventArgs e)
        {
            if (_inSetMetadata)
            {
                return;
            }

            var canSetDeduction = CanSetDeduction();
            _btnAdd.Enabled = _deductionTypeSelected && canSetDeduction;
            _btnDelete.Enabled = _deductionSelected;
            _btnUpdate.Enabled = _deductionSelected && canSetDeduction;
            SetBtnBackColors();
        }

        /// <summary>
        /// Adds a row for the chosen type, with the checks in this order. A single result above 100
        /// is refused. Then a result that would lift the list total above 100 is refused, for
        /// example 40 when 70 is already listed. A result of zero or below is kept as a zero row
        /// with a warning rather than refused.
        /// </summary>
        private void OnBtnAddClick(object sender, EventArgs e)
        {
            var deductionTypeText = (string)_lbDeductionTypes.SelectedItem;
            var volumeDeductionType = _deductionTypeMap[deductionTypeText];
            var percentDefect = _defectCalculator.PercentDefect(volumeDeductionType, Arg0, Arg1, Arg2, Arg3, Arg4);
            
            // Safeguard 1: If calculated NF exceeds 100%, block adding
            if (percentDefect > 100)
            {
                SetErrorToolTip();
                return;
            }

            // Safeguard 2: If adding this deduction would push total Net Factor above 100%, block it
            if (NetFactor() + percentDefect > 100)
            {
                SetErrorToolTip();
                return;
            }

            if (percentDefect <= 0)
            {
                percentDefect = 0;
                SetZeroToolTip();
            }

            // The row's Text is the type name, so a later selection can map it back through
            // _deductionTypeMap.
            var lvi = new ListViewItem { Text = deductionTypeText, Tag = new NetFactorItem(volumeDeductionType, percentDefect) };
            if (((NetFactorItem)lvi.Tag).PercentDefect >= 0)
            {
                // The second column shows the percent. Once the row is added, the total and the
                // sound percent are recomputed.
                lvi.SubItems.Add(percentDefect.ToString(CultureInfo.InvariantCulture));
                _lvDeductions.Items.Add(lvi);
                CalculateTotalNetFactor();
                _lvDeductions.Refresh();
            }
        }

        /// <summary>
        /// Removes the selected row and recomputes the totals. Update and Delete stay disabled
        /// until another row is picked.
        /// </summary>
        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            _lvDeductions.Items.Remove(_deductionItem);
            _deductionItem = null;
            CalculateTotalNetFactor();
            _btnDelete.Enabled = false;
            _btnUpdate.Enabled = false;
            SetBtnBackColors();
        }

        /// <summary>
        /// Clears every row, so the total becomes 0 and the sound percent 100. It also resets both
        /// selection flags and disables Update and Delete until a new pick.
        /// </summary>
        private void OnBtnResetToZeroClick(object sender, EventArgs e)
        {
            _deductionItem = null;
            // The rows are copied to a list first, because removing from the collection while
            // enumerating it directly would throw.
            _lvDeductions.Items.Cast<ListViewItem>().ToList()
                .ForEach(lvi => { _lvDeductions.Items.Remove(lvi); });
            CalculateTotalNetFactor();
            _deductionSelected = false;
            _deductionTypeSelected = false;
            _btnUpdate.Enabled = _btnDelete.Enabled = false;
            SetBtnBackColors();
        }

        /// <summary>
        /// Recalculates the selected row from the current arguments. Unlike Add, it refuses a zero
        /// or negative result, as well as one above 100 or one that lifts the total above 100. The
        /// row's old value is taken out of the total first: with a total of 60 of which this row is
        /// 20, a new value of 50 gives 90 and is accepted.
        /// </summary>
        private void OnBtnUpdateClick(object sender, EventArgs e)
        {
            var deductionTypeText = _deductionItem.Text;
            var volumeDeductionType = _deductionTypeMap[deductionTypeText];
            var percentDefect = _defectCalculator.PercentDefect(volumeDeductionType, Arg0, Arg1, Arg2, Arg3, Arg4);
            var invalid = percentDefect <= 0 || percentDefect > 100 ||
                          NetFactor() - ((NetFactorItem)_deductionItem.Tag).PercentDefect + percentDefect > 100;
            
            // Safeguard: If calculated NF exceeds 100%, block update
            if (invalid)
            {
                SetErrorToolTip();
            }
            else
            {
                // Both the displayed second column and the Tag's PercentDefect change, since
                // NetFactor reads only the Tag.
                _deductionItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Last().Text = percentDefect.ToString();
                ((NetFactorItem)_deductionItem.Tag).PercentDefect = percentDefect;
                CalculateTotalNetFactor();
            }
        }

        /// <summary>
        /// SelectedIndexChanged also fires when a selection is cleared, so the handler acts only
        /// when a row is actually selected.
        /// </summary>
        private void OnDeductionSelected(object sender, EventArgs e)
        {
            if (_lvDeductions.Items.Cast<ListViewItem>().Any() && _lvDeductions.SelectedIndices.Count > 0)
            {
                _deductionItem = _lvDeductions.Items[_lvDeductions.SelectedIndices[0]];
                var deductionTypeText = _deductionItem.Text;
                _ToolTip.Set(
                    $"Deduction:{deductionTypeText} Value:{_deductionItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Last().Text} Selected.");
                // Makes CanSetDeduction read the type from this row.
                _deductionTypeSelected = false;
                _deductionSelected = true;
                var volumeDeductionType = _deductionTypeMap[deductionTypeText];
                // Resets the argument boxes for the row's type. They are not loaded from the row,
                // so an update needs the values entered again. Update starts enabled only if the
                // cleared boxes already pass, as they do for types with no checked arguments.
                SetMetadata(volumeDeductionType);
                _btnDelete.Enabled = true;
                _btnUpdate.Enabled = CanSetDeduction();
                _btnAdd.Enabled = false;
                SetBtnBackColors();
            }
        }

        /// <summary>
        /// Picking a type forgets any selected row and shows that type's argument boxes. It enables
        /// only Add, and only when the arguments already pass.
        /// </summary>
        private void OnDeductionTypeSelected(object sender, EventArgs e)
        {
            _deductionItem = null;
            _deductionTypeSelected = true;
            _deductionSelected = false;

            var deductionTypeText = (string)_lbDeductionTypes.SelectedItem;
            _ToolTip.Set($"Deduction Type {deductionTypeText} Selected.");
            var volumeDeductionType = _deductionTypeMap[deductionTypeText];
            SetMetadata(volumeDeductionType);
            _btnAdd.Enabled = CanSetDeduction();
            _btnUpdate.Enabled = _btnDelete.Enabled = false;
            SetBtnBackColors();
        }

        /// <summary>
        /// Each function key runs its button's action only while that button is enabled and returns
        /// whether it did, matching the F2 to F5 captions on the buttons.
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
        /// Clears the designer's placeholder text from the argument boxes and fills the type list
        /// from the map keys. The handlers are wired only after that, so filling the list raises
        /// nothing through them. The header labels are set last from the log assessment.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            InitializeArgControls();
            _deductionTypeMap.Keys.ToObjectArray().ForEach(key => { _lbDeductionTypes.Items.Add(key); });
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
            SetLogAssessmentLabels();
            _lbDeductionTypes.Focus();
        }

        /// <summary>
        /// Gives disabled buttons the theme's disabled colours. The button is repainted only when
        /// its back colour actually changes.
        /// </summary>
        private void SetBtnBackColor(Button btn)
        {
            var backColor = btn.Enabled ? Theme.ButtonBackColor : Theme.DisabledBackColor;
            btn.ForeColor = btn.Enabled ? Theme.ForeColor : Theme.DisabledForeColor;
            if (backColor != btn.BackColor)
            {
                btn.BackColor = backColor;
                btn.Refresh();
            }
        }

        private void SetBtnBackColors()
        {
            SetBtnBackColor(_btnAdd);
            SetBtnBackColor(_btnDelete);
            SetBtnBackColor(_btnResetToZero);
            SetBtnBackColor(_btnUpdate);
        }

        /// <summary>
        /// Each of these helpers binds one label and box pair to its metadata and makes both
        /// visible. Several helpers reuse the same slot for different meanings; slot 2, for
        /// example, holds the depth, thickness, rot diameter, percent or deduction length.
        /// </summary>
        private void SetDeductionDepthArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.DeductionDepthArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.DeductionDepthArg);
            _lblArg2.Visible = true;
            _tbArg2.Visible = true;
        }

        private void SetDeductionDiameterArgMetadata()
        {
            _lblArg3.SetMetadata(NetFactorViewMetadata.DeductionDiameterArgLabel);
            _tbArg3.SetMetadata(NetFactorViewMetadata.DeductionDiameterArg);
            _lblArg3.Visible = true;
            _tbArg3.Visible = true;
        }

        /// <summary>
        /// Takes the pair to use because the deduction length goes in slot 1, 2 or 4 depending on
        /// the type.
        /// </summary>
        private void SetDeductionLengthArgMetadata(MetadataLabel label, MetadataTextBox textBox)
        {
            label.SetMetadata(NetFactorViewMetadata.DeductionLengthArgLabel);
            textBox.SetMetadata(NetFactorViewMetadata.DeductionLengthArg);
            label.Visible = true;
            textBox.Visible = true;
        }

        private void SetDeductionWidthArgMetadata()
        {
            _lblArg3.SetMetadata(NetFactorViewMetadata.DeductionWidthArgLabel);
            _tbArg3.SetMetadata(NetFactorViewMetadata.DeductionWidthArg);
            _lblArg3.Visible = true;
            _tbArg3.Visible = true;
        }

        private void SetDefectThicknessArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.DefectThicknessArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.DefectThicknessArg);
            _lblArg2.Visible = true;
            _tbArg2.Visible = true;
        }

        /// <summary>
        /// Shows the same warning in the tooltip bar and in a message box.
        /// </summary>
        private void SetErrorToolTip()
        {
            _ToolTip.Set("Invalid Net Factor parameters or total NF will exceed 100%.", ErrorType.Warning);
            Msg.Bang("Invalid Net Factor parameters or total NF will exceed 100%.");
        }

        private void SetZeroToolTip()
        {
            _ToolTip.Set("Parameters entered for this factor calculate zero loss.", ErrorType.Warning);
            Msg.Bang("Parameters entered for this factor calculate zero loss.");
        }

        /// <summary>
        /// Fills the header with the log number, grade, length and current net factor. Without a
        /// LogAssessment, the total shows Unable to Calc and LogLength stays null.
        /// </summary>
        private void SetLogAssessmentLabels()
        {
            if (LogAssessment != null && CurrentTree != null)
            {
                _lblLogNumberValue.Text = LogAssessment.LogNumber.ToString(CultureInfo.InvariantCulture);
                _lblLogGradeValue.Text = LogAssessment.Grade;
                // A Length of 99 is replaced by the tree's total height minus the lengths of all
                // assessments whose Length is not 99. With a height of 30 and other logs of 10 and
                // 8, this gives 12.
                LogLength = LogAssessment.Length == 99
                    ? Convert.ToInt32(CurrentTree.TotalHeight -
                      CurrentTree.LogAssessments.Where(la =>
                              la.Length != 99)
                          .Sum(la => la.Length))
                    : LogAssessment.Length;
                _lblLogLengthValue.Text = LogLength.ToString();
                // A missing sound percent counts as 100, so the header shows a net factor of 0.
                PercentSound = LogAssessment.PercentSound ?? 100;
                _lblTotalNFValue.Text = (100 - PercentSound).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _lblTotalNFValue.Text = "Unable to Calc";
            }
        }

        private void SetLogDiameterArgMetadata()
        {
            _lblArg1.SetMetadata(NetFactorViewMetadata.LogDiameterArgLabel);
            _tbArg1.SetMetadata(NetFactorViewMetadata.LogDiameterArg);
            _lblArg1.Visible = true;
            _tbArg1.Visible = true;
        }

        /// <summary>
        /// Prefills the log length box with LogLength. When LogLength is null, the box is empty and
        /// the argument fails validation until a length is typed.
        /// </summary>
        private void SetLogLengthArgMetadata()
        {
            _lblArg0.SetMetadata(NetFactorViewMetadata.LogLengthArgLabel);
            _tbArg0.SetMetadata(NetFactorViewMetadata.LogLengthArg);
            _tbArg0.Text = LogLength.ToString();
            _lblArg0.Visible = true;
            _tbArg0.Visible = true;
        }

        /// <summary>
        /// Binds the fixed header labels and buttons to their view metadata after the base dialog's
        /// own binding.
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
        /// Rebuilds the argument area for a type: all boxes are hidden and cleared, then only the
        /// ones the type uses are shown. When shown, slot 0 is the log length and slot 1 the log
        /// diameter, except for the two length-only types, where slot 1 is the deduction length.
        /// </summary>
        private void SetMetadata(VolumeDeductionType volumeDeductionType)
        {
            // Stays set for the whole rebuild, so the text changes it makes do not trigger
            // validation.
            _inSetMetadata = true;
            _tbArg0.Text = CurrentTree.TotalHeight.ToString();
            _tbArg1.Text = null;
            _tbArg2.Text = null;
            _tbArg3.Text = null;
            _tbArg4.Text = null;
            InitializeArgControls();

            switch (volumeDeductionType)
            {
                case VolumeDeductionType.BrokenTop:
                case VolumeDeductionType.Crook:
                case VolumeDeductionType.Fork:
                case VolumeDeductionType.RootRot:
                    SetLogLengthArgMetadata();
                    break;

                case VolumeDeductionType.ButtRot:
                case VolumeDeductionType.ButtRottGuide:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetRotDiameterArgMetadata();
                    break;

                case VolumeDeductionType.ConicalCatFace:
                case VolumeDeductionType.Sounding:
                case VolumeDeductionType.ScarNonMeasureable:
                case VolumeDeductionType.ConicalVolume:
                case VolumeDeductionType.CylindricalCatFace:
                case VolumeDeductionType.CylindricalScar:
                case VolumeDeductionType.CylindricalVolume:
                case VolumeDeductionType.ConicalScar:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg2, _tbArg2);
                    SetDeductionDiameterArgMetadata();
                    break;

                case VolumeDeductionType.SapRot:
                case VolumeDeductionType.DeadTop:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDefectThicknessArgMetadata();
                    break;

                // These types show no argument boxes.
                case VolumeDeductionType.NetFactor50:
                case VolumeDeductionType.Other:
                case VolumeDeductionType.BlindConk:
                case VolumeDeductionType.Conk:
                case VolumeDeductionType.LargeRottenBranch:
                    break;
                case VolumeDeductionType.DirectDeductionPercent:
                    SetPercentDeductionArgMetadata();
                    break;

                case VolumeDeductionType.LogVsDeductLength:
                case VolumeDeductionType.FrostCrack:
                    SetLogLengthArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg1, _tbArg1);
                    break;

                // The slots hold the log length, log diameter, depth, width and deduction length,
                // in the order CanSetDeduction checks them.
                case VolumeDeductionType.BoxScar:
                case VolumeDeductionType.PyramidalCatFace:
                case VolumeDeductionType.BoxCatFace:
                case VolumeDeductionType.BoxVolume:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDeductionDepthArgMetadata();
                    SetDeductionWidthArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg4, _tbArg4);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(volumeDeductionType),
                        @"This is an invalid deduction type.");
            }

            // Cleared only after the last text change, so OnArgTextChanged resumes with the new
            // layout.
            _inSetMetadata = false;
        }

        private void SetPercentDeductionArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.PercentDeductionArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.PercentDeductionArg);
            _lblArg2.Visible = true;
            _tbArg2.Visible = true;
        }

        private void SetRotDiameterArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.RotDiameterArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.RotDiameterArg);
            _lblArg2.Visible = true;
            _tbArg2.Visible = true;
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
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
        /// Lays out the form. The argument boxes start with placeholder text and generic captions
        /// that OnLoad and SetMetadata replace. The buttons are left out of the tab order and are
        /// reached by clicking or by F2 to F5.
        /// </summary>
        private void InitializeComponent()
        {
            _btnResetToZero = new MetadataButton();
            _btnDelete = new MetadataButton();
            _btnUpdate = new MetadataButton();
            _btnAdd = new MetadataButton();
            _lbDeductionTypes = new ListBox();
            _lvDeductions = new ListView();
            DefectType = new ColumnHeader();
            PercentDefect = new ColumnHeader();
            _lblArg0 = new MetadataLabel();
            _tbArg0 = new MetadataTextBox();
            _tbArg1 = new MetadataTextBox();
            _lblArg1 = new MetadataLabel();
            _tbArg2 = new MetadataTextBox();
            _lblArg2 = new MetadataLabel();
            _tbArg4 = new MetadataTextBox();
            _lblArg4 = new MetadataLabel();
            _tbArg3 = new MetadataTextBox();
            _lblArg3 = new MetadataLabel();
            _lblLog = new MetadataLabel();
            _lblLogNumberValue = new MetadataLabel();
            _lblLogGrade = new MetadataLabel();
            _lblLogGradeValue = new MetadataLabel();
            _lblLogLength = new MetadataLabel();
            _lblLogLengthValue = new MetadataLabel();
            _lblTotalNF = new MetadataLabel();
            _lblTotalNFValue = new MetadataLabel();
            lbTooltip = new ToolTipLabel();
            SuspendLayout();
            // 
            // _btnResetToZero
            // 
            _btnResetToZero.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnResetToZero.Location = new Point(276, 378);
            _btnResetToZero.Name = "_btnResetToZero";
            _btnResetToZero.Size = new Size(80, 56);
            _btnResetToZero.TabIndex = 15;
            _btnResetToZero.TabStop = false;
            _btnResetToZero.Text = "NF=0\r\nF5";
            // 
            // _btnDelete
            // 
            _btnDelete.Enabled = false;
            _btnDelete.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnDelete.Location = new Point(190, 378);
            _btnDelete.Name = "_btnDelete";
            _btnDelete.Size = new Size(80, 56);
            _btnDelete.TabIndex = 14;
            _btnDelete.TabStop = false;
            _btnDelete.Text = "Del\r\nF4";
            // 
            // _btnUpdate
            // 
            _btnUpdate.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnUpdate.Location = new Point(104, 378);
            _btnUpdate.Name = "_btnUpdate";
            _btnUpdate.Size = new Size(80, 56);
            _btnUpdate.TabIndex = 13;
            _btnUpdate.TabStop = false;
            _btnUpdate.Text = "Update\r\nF3";
            // 
            // _btnAdd
            // 
            _btnAdd.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnAdd.Location = new Point(18, 378);
            _btnAdd.Name = "_btnAdd";
            _btnAdd.Size = new Size(80, 56);
            _btnAdd.TabIndex = 12;
            _btnAdd.TabStop = false;
            _btnAdd.Text = "Add\r\nF2";
            // 
            // _lbDeductionTypes
            // 
            _lbDeductionTypes.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lbDeductionTypes.Location = new Point(373, 65);
            _lbDeductionTypes.Name = "_lbDeductionTypes";
            _lbDeductionTypes.Size = new Size(203, 379);
            _lbDeductionTypes.TabIndex = 11;
            _lbDeductionTypes.TabStop = false;
            // 
            // _lvDeductions
            // 
            _lvDeductions.Columns.AddRange(new[] { DefectType, PercentDefect });
            _lvDeductions.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lvDeductions.FullRowSelect = true;
            _lvDeductions.Location = new Point(4, 65);
            _lvDeductions.Name = "_lvDeductions";
            _lvDeductions.Size = new Size(363, 110);
            _lvDeductions.TabIndex = 9;
            _lvDeductions.View = System.Windows.Forms.View.Details;
            // 
            // DefectType
            // 
            DefectType.Text = "Type";
            DefectType.Width = 234;
            // 
            // PercentDefect
            // 
            PercentDefect.Text = "Value";
            PercentDefect.Width = 124;
            // 
            // _lblArg0
            // 
            _lblArg0.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblArg0.Location = new Point(25, 178);
            _lblArg0.Name = "_lblArg0";
            _lblArg0.Size = new Size(242, 25);
            _lblArg0.Text = "Deduction Diameter (cm):";
            _lblArg0.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbArg0
            // 
            _tbArg0.Location = new Point(268, 178);
            _tbArg0.Name = "_tbArg0";
            _tbArg0.Size = new Size(70, 20);
            _tbArg0.TabIndex = 18;
            _tbArg0.Text = "99.9";
            // 
            // _tbArg1
            // 
            _tbArg1.Location = new Point(268, 217);
            _tbArg1.Name = "_tbArg1";
            _tbArg1.Size = new Size(70, 20);
            _tbArg1.TabIndex = 20;
            _tbArg1.Text = "99.9";
            // 
            // _lblArg1
            // 
            _lblArg1.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblArg1.Location = new Point(25, 217);
            _lblArg1.Name = "_lblArg1";
            _lblArg1.Size = new Size(242, 25);
            _lblArg1.Text = "Deduction Diameter (cm):";
            _lblArg1.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbArg2
            // 
            _tbArg2.Location = new Point(268, 255);
            _tbArg2.Name = "_tbArg2";
            _tbArg2.Size = new Size(70, 20);
            _tbArg2.TabIndex = 22;
            _tbArg2.Text = "99.9";
            // 
            // _lblArg2
            // 
            _lblArg2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblArg2.Location = new Point(25, 254);
            _lblArg2.Name = "_lblArg2";
            _lblArg2.Size = new Size(242, 25);
            _lblArg2.Text = "Deduction Diameter (cm):";
            _lblArg2.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbArg4
            // 
            _tbArg4.Location = new Point(268, 334);
            _tbArg4.Name = "_tbArg4";
            _tbArg4.Size = new Size(51, 20);
            _tbArg4.TabIndex = 24;
            _tbArg4.Text = "99.9";
            // 
            // _lblArg4
            // 
            _lblArg4.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblArg4.Location = new Point(25, 334);
            _lblArg4.Name = "_lblArg4";
            _lblArg4.Size = new Size(242, 27);
            _lblArg4.Text = "Deduction Diameter (cm):";
            _lblArg4.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbArg3
            // 
            _tbArg3.Location = new Point(268, 294);
            _tbArg3.Name = "_tbArg3";
            _tbArg3.Size = new Size(70, 20);
            _tbArg3.TabIndex = 28;
            _tbArg3.Text = "99.9";
            _tbArg3.TextChanged += _tbArg3_TextChanged;
            // 
            // _lblArg3
            // 
            _lblArg3.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblArg3.Location = new Point(25, 293);
            _lblArg3.Name = "_lblArg3";
            _lblArg3.Size = new Size(242, 25);
            _lblArg3.Text = "Deduction Diameter (cm):";
            _lblArg3.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblLog
            // 
            _lblLog.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblLog.Location = new Point(21, 36);
            _lblLog.Name = "_lblLog";
            _lblLog.Size = new Size(48, 23);
            _lblLog.Text = "Log:";
            _lblLog.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblLogNumberValue
            // 
            _lblLogNumberValue.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblLogNumberValue.Location = new Point(75, 36);
            _lblLogNumberValue.Name = "_lblLogNumberValue";
            _lblLogNumberValue.Size = new Size(13, 23);
            _lblLogNumberValue.Text = "1";
            // 
            // _lblLogGrade
            // 
            _lblLogGrade.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblLogGrade.Location = new Point(110, 36);
            _lblLogGrade.Name = "_lblLogGrade";
            _lblLogGrade.Size = new Size(70, 23);
            _lblLogGrade.Text = "Grade:";
            _lblLogGrade.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblLogGradeValue
            // 
            _lblLogGradeValue.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblLogGradeValue.Location = new Point(180, 36);
            _lblLogGradeValue.Name = "_lblLogGradeValue";
            _lblLogGradeValue.Size = new Size(20, 23);
            _lblLogGradeValue.Text = "Y";
            // 
            // _lblLogLength
            // 
            _lblLogLength.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblLogLength.Location = new Point(200, 36);
            _lblLogLength.Name = "_lblLogLength";
            _lblLogLength.Size = new Size(80, 23);
            _lblLogLength.Text = "Length:";
            // 
            // _lblLogLengthValue
            // 
            _lblLogLengthValue.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblLogLengthValue.Location = new Point(280, 36);
            _lblLogLengthValue.Name = "_lblLogLengthValue";
            _lblLogLengthValue.Size = new Size(50, 30);
            // 
            // _lblTotalNF
            // 
            _lblTotalNF.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblTotalNF.Location = new Point(340, 36);
            _lblTotalNF.Name = "_lblTotalNF";
            _lblTotalNF.Size = new Size(60, 23);
            _lblTotalNF.Text = "NF:";
            // 
            // _lblTotalNFValue
            // 
            _lblTotalNFValue.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblTotalNFValue.Location = new Point(400, 36);
            _lblTotalNFValue.Name = "_lblTotalNFValue";
            _lblTotalNFValue.Size = new Size(60, 23);
            _lblTotalNFValue.Text = "100";
            _lblTotalNFValue.TextAlign = ContentAlignment.TopLeft;
            // 
            // lbTooltip
            // 
            lbTooltip.BackColor = Color.Black;
            lbTooltip.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            lbTooltip.ForeColor = Color.White;
            lbTooltip.Location = new Point(0, 0);
            lbTooltip.Name = "lbTooltip";
            lbTooltip.Size = new Size(640, 34);
            // 
            // NetFactorDlg
            // 
            AutoScaleDimensions = new SizeF(192F, 192F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(640, 480);
            ControlBox = false;
            Controls.Add(_lblTotalNFValue);
            Controls.Add(_lblTotalNF);
            Controls.Add(_lblLogLengthValue);
            Controls.Add(_lblLogLength);
            Controls.Add(_lblLogGradeValue);
            Controls.Add(_lblLogGrade);
            Controls.Add(_lblLogNumberValue);
            Controls.Add(_lblLog);
            Controls.Add(_tbArg3);
            Controls.Add(_lblArg3);
            Controls.Add(_tbArg4);
            Controls.Add(_lblArg4);
            Controls.Add(_tbArg2);
            Controls.Add(_lblArg2);
            Controls.Add(_tbArg1);
            Controls.Add(_lblArg1);
            Controls.Add(_tbArg0);
            Controls.Add(_lblArg0);
            Controls.Add(_btnResetToZero);
            Controls.Add(_btnDelete);
            Controls.Add(_btnUpdate);
            Controls.Add(_btnAdd);
            Controls.Add(_lbDeductionTypes);
            Controls.Add(_lvDeductions);
            Controls.Add(lbTooltip);
            Name = "NetFactorDlg";
            Text = "Net Factor";
            ResumeLayout(false);
        }
    }
}
