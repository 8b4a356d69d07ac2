/*
 * Edits the volume deductions of one log, each a percentage, and keeps their total at or below
 * 100. On load the defect string in the global log assessment is parsed into list rows whose Tag
 * is a NetFactorItem. Picking a row shows only the argument boxes its type uses, typed values are
 * range-checked, and Update has the defect calculator recompute the percentage. After each add,
 * update, delete or reset, 100 minus the total becomes PercentSound, Value and the assessment's
 * sound percentage. Esc writes the rows back as a string, and a flag plus handler unhooking stop
 * code-written text from counting as user edits.
 */
namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.Tool;
    using SYDAFEN.Common.Processor.View.Core;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
    using SYDAFEN.Common.UI.Buttons;
    using SYDAFEN.Common.UI.Extensions;
    using SYDAFEN.Common.UI.Labels;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;

    public class PcNetFactorDlg : MetadataDialog, INetFactorDlg
    {
        private readonly Dictionary<String, VolumeDeductionType> _deductionTypeMap;
        /// <summary>
        /// Supplies the default percentage for a newly added type, the recalculated percentage on
        /// Update, and the percentage of the types that take no entries.
        /// </summary>
        private readonly IDefectCalculator _defectCalculator;
        /// <summary>
        /// The row last picked in the list; Update, Delete and Cancel act on it. Delete and NF=0
        /// set it to null, but clearing the list selection does not.
        /// </summary>
        private ListViewItem _selectedDeductionItem;
        /// <summary>
        /// Only the most recent selection timer is kept here, so the next selection can stop it
        /// before starting its own.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// True while the code itself writes into the argument boxes, so OnArgTextChanged returns
        /// without touching the buttons.
        /// </summary>
        private bool _inSetMetadata;
        private readonly IContainer components;
        private MetadataButton _btnAdd;
        private MetadataButton _btnDelete;
        private MetadataButton _btnResetToZero;
        private MetadataButton _btnUpdate;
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
        /// Each row's text is the type's display name (also the map key), its one subitem is the
        /// percentage, and its Tag is the NetFactorItem.
        /// </summary>
        private ListView _lvDeductions;
        /// <summary>
        /// The four boxes are shared by every type; which ones are shown, and what each means,
        /// depends on the selected type.
        /// </summary>
        private MetadataTextBox _tbArg1;
        private MetadataTextBox _tbArg2;
        private MetadataTextBox _tbArg3;
        private MetadataTextBox _tbArg4;
        private ColumnHeader DefectType;
        private ToolTipLabel lbTooltip;
        private ColumnHeader PercentDefect;
        private MetadataLabel _lblDeduction;

        /// <summary>
        /// Builds only the controls; the type map, calculator and assessment are set by the other
        /// constructor, which leaves control creation to the Initialize override.
        /// </summary>
        public PcNetFactorDlg()
        {
            InitializeComponent();
        }

        public PcNetFactorDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider, IDefectCalculator defectCalculator, LogAssessment logAssessment, bool isReadOnly)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            _defectCalculator = defectCalculator;
            // Maps each deduction's display name to its enum value. List rows, context-menu
            // entries and the add, update and select handlers all look types up by that name, so
            // every name produced by ToName must be unique or ToDictionary throws here.
            _deductionTypeMap = GetValues(VolumeDeductionType.ButtEndSplit)
                .Cast<VolumeDeductionType>()
                .ToDictionary(item => item.ToName());
            // This assessment feeds the header labels and receives PercentSound, while defects and
            // the log length used in checks are read from _Global.LogAssessment.
            LogAssessment = logAssessment;
            IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Each ArgN reparses its box on every read, so it always reflects the current text and is
        /// null when the text does not parse.
        /// </summary>
        private Single? Arg1
        {
            get { return GetArg(_tbArg1); }
        }

        /// <summary>
        /// Each ArgNIsValid combines that parse with ArgIsValid, so it needs a shown box holding a
        /// positive number.
        /// </summary>
        private bool Arg1IsValid
        {
            get { return ArgIsValid(_tbArg1, Arg1); }
        }

        private Single? Arg2
        {
            get { return GetArg(_tbArg2); }
        }

        private bool Arg2IsValid
        {
            get { return ArgIsValid(_tbArg2, Arg2); }
        }

        private Single? Arg3
        {
            get { return GetArg(_tbArg3); }
        }

        private bool Arg3IsValid
        {
            get { return ArgIsValid(_tbArg3, Arg3); }
        }

        private Single? Arg4
        {
            get { return GetArg(_tbArg4); }
        }

        private bool Arg4IsValid
        {
            get { return ArgIsValid(_tbArg4, Arg4); }
        }

        public TreeDetailVm CurrentTree
        {
            // Falls back to a new empty TreeDetailVm, so this property is never null.
            get { return _Global.TreeDetail ?? new TreeDetailVm(); }
        }

        private LogAssessment LogAssessment { get; set; }

        /// <summary>
        /// Set only by SetLogAssessmentLabels for display; the range checks and Arg0 use
        /// _Global.LogAssessment.Length directly instead.
        /// </summary>
        public Int32? LogLength { get; private set; }

        private NetFactorViewMetadata NetFactorViewMetadata
        {
            // A direct cast, so the metadata registered for this dialog must be a
            // NetFactorViewMetadata.
            get { return (NetFactorViewMetadata) _Metadata; }
        }

        /// <summary>
        /// Set on load from the stored value, or 100 when none is stored, and afterwards to 100
        /// minus the summed rows.
        /// </summary>
        public Int32 PercentSound { get; private set; }

        /// <summary>
        /// Leaving with Esc writes the current list back to the global assessment, so edits are
        /// kept rather than discarded.
        /// </summary>
        protected override bool OnEsc()
        {
            // Serialising here replaces whatever Defects held when the dialog opened with the rows
            // now in the list.
            _Global.LogAssessment.Defects = UpdateData();
            return base.OnEsc();
        }

        /// <summary>
        /// Passing null serialises the list rows into "1|item|item|...|"; any other text is parsed
        /// into list rows and returned unchanged. An empty string adds nothing. Two items A and B
        /// give "1|A|B|".
        /// </summary>
        public String UpdateData(String defects)
        {
            if (defects == null)
            {
                // The leading field is a header, and the parse branch hands it to every item as
                // rows[0].
                var sb = new System.Text.StringBuilder("1|");

                // Each row's Tag must be a NetFactorItem, whose UpdateData(null) supplies the text
                // written between separators.
                _lvDeductions.Items.Cast<ListViewItem>().ToList().ForEach(lvi => sb.AppendFormat("{0}|", (lvi.Tag as NetFactorItem).UpdateData(null)));

                defects = sb.ToString();
            }
            else if (defects != String.Empty)
            {
                // The separator is also written after the last item, so the final split element is
                // empty and is skipped by the filter below.
                var rows = defects.Split('|');

                // Skip(1) drops the header, so only defect rows become list items.
                rows.Skip(1).Where(r => r != String.Empty).ForEach(r =>
                                                                       {
                                                                           var nf = new NetFactorItem(r,
                                                                                                      rows[0]);
                                                                           var lvi = new ListViewItem
                                                                                         {
                                                                                             Text =
                                                                                                 nf.VolumeDeductionType.
                                                                                                 ToName(),
                                                                                             Tag =
                                                                                                 nf
                                                                                         };
                                                                           lvi.SubItems.Add(nf.PercentDefect.ToString(
                                                                               CultureInfo
                                                                                   .InvariantCulture));
                                                                           // Rows are appended to whatever the list already
                                                                           // holds; nothing clears it first.
                                                                           _lvDeductions.Items.Add(lvi);
                                                                       });
            }

            return defects;
        }

        /// <summary>
        /// The serialising form, as used by Esc.
        /// </summary>
        public String UpdateData()
        {
            return UpdateData(null);
        }

        private Boolean ArgIsValid(MetadataTextBox textBox, Single? arg)
        {
            // An argument only counts when its box is shown and holds a positive number, so hidden
            // boxes always fail validation.
            return textBox.Visible && arg.HasValue && arg.Value > 0;
        }

        /// <summary>
        /// Pushes one total into the label, the dialog Value, the assessment and PercentSound
        /// together so they stay in step. With defects of 20 and 15 the label shows 35 and every
        /// sound value becomes 65.
        /// </summary>
        private void CalculateTotalNetFactor()
        {
            var netFactor = NetFactor();
            _lblTotalNFValue.Text = netFactor.ToString(CultureInfo.InvariantCulture);
            // PercentSound is assigned first, and the same number then flows into the assessment
            // and into Value.
            Value = LogAssessment.PercentSound = (PercentSound = 100 - netFactor);
        }

        /// <summary>
        /// Checks the entered arguments against the log before Update is enabled. It returns true
        /// when there is nothing to check, and for types that take no arguments, and it shows a
        /// message whenever a range check fails.
        /// </summary>
        private Boolean CanSetDeduction()
        {
            // No defects
            if (_lvDeductions.Items.Count == 0)
            {
                return true;
            }

            // Defects but none selected
            if (_lvDeductions.SelectedIndices.Count == 0)
            {
                return true;
            }

            // Only the first selected index is checked.
            var index = _lvDeductions.SelectedIndices[0];
            var lvi = _lvDeductions.Items[index];
            // For an existing row result starts true, and the case for its type may turn it false.
            var result = (lvi != null);

            if (result)
            {
                var deductionName = lvi.Text;
                // Row text always comes from ToName, the same function that built the map keys, so
                // the lookup finds the type the row was created with.
                var arg = _deductionTypeMap[deductionName];

                switch (arg)
                {
                    // These types have no argument boxes to check, so the row passes as it is.
                    case VolumeDeductionType.ButtEndSplit:
                    case VolumeDeductionType.CrotchRotPocket:
                    case VolumeDeductionType.PeckySmallCur:
                    case VolumeDeductionType.Burls:
                    case VolumeDeductionType.HollowConks:
                    case VolumeDeductionType.Galls:
                    case VolumeDeductionType.ShakesExceptWindshake:
                    case VolumeDeductionType.Other:
                        
                        break;

                    case VolumeDeductionType.Unknown:

                        // An Unknown row can never pass, so Update stays disabled while it is
                        // selected.
                        result = false;
                        break;

                    case VolumeDeductionType.ButtRot:

                        // Butt rot takes a single percentage in the second box, which must lie
                        // strictly between 0 and 100.
                        result = Arg2IsValid;

                        if (result)
                        {
                            // Arg2IsValid already demands more than 0, so only the upper bound can
                            // fail here: 99.5 passes, while 100 is refused.
                            result = Arg2 > 0 && Arg2 < 100;
                            if (!result)
                            {
                                _ToolTip.Set("The percentage entered is not valid.", ErrorType.Error);
                                Msg.Bang("The percentage entered is not valid.");
                            }
                        }

                        break;

                    case VolumeDeductionType.CrotchRot:
                    case VolumeDeductionType.SboDeadReject:

                        // The deduction length in the first box may not exceed the log length.
                        result = Arg1IsValid;

                        if (result)
                        {
                            // Equal values pass: with a log length of 10, a deduction length of 10
                            // is accepted and 10.5 is refused.
                            result = _Global.LogAssessment.Length >= Arg1;
                            if (!result)
                            {
                                _ToolTip.Set("The deduction length exceeds the log length.", ErrorType.Error);
                                Msg.Bang("The deduction length exceeds the log length.");
                            }
                        }
                        break;
                    case VolumeDeductionType.BadSeamCat1:
                    case VolumeDeductionType.BadSeamCat2:

                        // The first box is the log diameter and the second the rot diameter, which
                        // may not exceed it; equal values pass.
                        result = Arg1IsValid && Arg2IsValid;

                        if (result)
                        {
                            result = Arg1 >= Arg2;
                            if (!result)
                            {
                                _ToolTip.Set("Butt rot diameter exceeds log diameter.", ErrorType.Error);
                                Msg.Bang("Butt rot diameter exceeds log diameter.");
                            }
                        }
                        break;
                    case VolumeDeductionType.FireScar:
                    case VolumeDeductionType.GallsFrost:

                        result = Arg1IsValid && Arg2IsValid;

                        if (result)
                        {
                            // The second box holds a thickness here, held to the same rule as a
                            // diameter: log diameter 40 with thickness 40 passes, 41 fails.
                            result = Arg1 >= Arg2;
                            if (!result)
                            {
                                _ToolTip.Set("Defect thickness exceeds log diameter.", ErrorType.Error);
                                Msg.Bang("Defect thickness exceeds log diameter.");
                            }
                        }
                        break;
                    case VolumeDeductionType.SboRot:
                    case VolumeDeductionType.PeckySmallPith:
                    case VolumeDeductionType.TrunkRot:
                    case VolumeDeductionType.MissingBark:
                    case VolumeDeductionType.LightningStrike:
                    case VolumeDeductionType.WildSeriousSweep:
                    case VolumeDeductionType.Split:
                    case VolumeDeductionType.Deform:

                        result = Arg1IsValid && Arg2IsValid && Arg3IsValid;

                        if (result)
                        {
                            // The second box is a length checked against the log length, and the
                            // third is a diameter checked against the log diameter in the first
                            // box.
                            result = _Global.LogAssessment.Length >= Arg2 && Arg1 >= Arg3;
                            if (!result)
                            {
                                _ToolTip.Set("Deduction length or diameter exceeds log's values.", ErrorType.Error);
                                Msg.Bang("Deduction length or diameter exceeds log's values.");
                            }
                        }
                        break;
                    case VolumeDeductionType.EllipticalBowText:
                    case VolumeDeductionType.Blisters:
                    case VolumeDeductionType.Pitch:
                    case VolumeDeductionType.Frost:

                        // The fourth box is the deduction length and is compared with the log
                        // length, like the length boxes of the other types.
                        result = Arg1IsValid && Arg2IsValid && Arg3IsValid && Arg4IsValid;

                        if (result)
                        {
                            // Depth and width must fit within the diameter, compared as squares.
                            // Diameter 50 with depth 30 and width 40 gives 2500 >= 900 + 1600 and
                            // passes, while width 41 fails.
                            result = _Global.LogAssessment.Length >= Arg4 && (Arg1 * Arg1) >= (Arg2 * Arg2 + Arg3 * Arg3);
                            if (!result)
                            {
                                _ToolTip.Set("Deduction length or depth+width combo exceeds the log's values.", ErrorType.Error);
                                Msg.Bang("Deduction length or depth+width combo exceeds the log's values.");
                            }
                        }
                        break;
                    default:
                        // A type that appears in no case list ends here, so every enum member
                        // needs a case both here and in ConfigureInputForDefect.
                        throw new ArgumentOutOfRangeException("volumeDeductionType", "This is an invalid deduction type.");
                }
            }

            if (result)
            {
                // The success text is only set after a passing check; a failed check leaves its
                // error text showing.
                _ToolTip.Set("The values for the deduction are valid.");
            }

            return result;
        }

        /// <summary>
        /// Text that does not parse, including an empty box, yields null instead of throwing.
        /// Single.Parse here uses the current culture, not the invariant one used for display.
        /// </summary>
        private Single? GetArg(MetadataTextBox textBox)
        {
            Single? result = null;

            try
            {
                result = Single.Parse(textBox.Text);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Returns every public static field of the argument's enum type, in declaration order, so
        /// the argument only picks the type and its own value does not matter.
        /// </summary>
        public IEnumerable<Enum> GetValues(Enum enumeration)
        {
            // An enum's public static fields are its members, so each field value is cast back to
            // Enum, and ToList evaluates the reflection once.
            return enumeration.GetType().GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Select(fieldInfo =>
                (Enum) fieldInfo.GetValue(enumeration)).ToList();
        }

        protected override void Initialize()
        {
            // The controls exist before base.Initialize runs.
            InitializeComponent();
            base.Initialize();
        }

        private void InitializeArgControls()
        {
            // Hides every argument label and box and the Deduction caption;
            // ConfigureInputForDefect then shows only the ones the type needs.
            _lblArg1.Visible = _lblArg2.Visible = _lblArg3.Visible = _lblArg4.Visible = _tbArg1.Visible = _tbArg2.Visible = _tbArg3.Visible = _tbArg4.Visible =
            _lblDeduction.Visible = false;

            // Clearing the boxes makes every ArgN null and every ArgNIsValid false until new text
            // is written.
            _tbArg1.Text = _tbArg2.Text = _tbArg3.Text = _tbArg4.Text = null;
        }

        private Int32 NetFactor(ListViewItem skip)
        {
            // Excludes the row's own item, so Update can total the other rows before adding the
            // recalculated value.
            return NetFactor(skip.Tag as NetFactorItem);
        }

        /// <summary>
        /// Sums every defect except the one passed, compared by reference on the row Tag. Callers
        /// use this to test whether a new or changed value would push the total past 100. With a
        /// null argument nothing is skipped.
        /// </summary>
        private Int32 NetFactor(NetFactorItem skip)
        {
            // Calc total NF effect %  skipping the nf matching this (so we get ttl NF effect from the other deductions)
            var total = _lvDeductions.Items.Cast<ListViewItem>().Where(i => skip == null || !(i.Tag == skip)).Select(item => 
                ((NetFactorItem)item.Tag).PercentDefect).Sum();

            return total;
        }

        /// <summary>
        /// Sums every row with no exclusion; an empty list gives 0.
        /// </summary>
        private Int32 NetFactor()
        {
            // Sum total defect %'s to equal total NF effect %
            var total = _lvDeductions.Items.Cast<ListViewItem>().Select(item => ((NetFactorItem) item.Tag).PercentDefect)
                .Sum();
            return total;
        }

        /// <summary>
        /// Any real edit enables the buttons, Update only while the values pass the range checks, and
        /// turns Add into Cancel, so the user can discard the typed values.
        /// </summary>
        private void OnArgTextChanged(object sender, EventArgs e)
        {
            if (_inSetMetadata)
            {
                return;
            }

            _btnAdd.Enabled = _btnDelete.Enabled = true;
            // Update follows the range checks on every keystroke, so a failing value raises its
            // message box while the user is still typing.
            _btnUpdate.Enabled = CanSetDeduction();
            SetButtonAddText(false);
            SetBtnBackColors();
        }

        /// <summary>
        /// Click handler for the type menu built in OnBtnAddClick; it adds one row for the chosen
        /// type with the calculator's default percentage.
        /// </summary>
        private void OnAddDefect(object sender, EventArgs e)
        {
            // Only a context-menu item can supply the type name, so calls without one are ignored.
            if (sender == null)
            {
                return;
            }

            var menu = sender as MenuItem;
            if (menu == null)
            {
                return;
            }

            var name = menu.Text;
            // The menu was built from the map keys, so its text always resolves to a type.
            var arg = _deductionTypeMap[menu.Text];
            // A new defect starts from the calculator's default percentage and the current log
            // length.
            var nf = new NetFactorItem(arg, _defectCalculator.DefaultDefectPercent(arg)) { Arg0 = _Global.LogAssessment.Length };

            // The new item is not yet in the list, so excluding it leaves every existing row in
            // the sum.
            var sum = NetFactor(nf);

            // Rejects the type when adding its default would take the total over 100; with 90
            // already used, a default of 15 is refused and no row is added.
            if (sum + nf.PercentDefect > 100)
            {
                SetErrorToolTip();
                return;
            }

            var lvi = new ListViewItem {Text = name,Tag = nf};

            // The inputs are configured before the row is added, so the percentage recalculated
            // there is the one shown in the new row.
            ConfigureInputForDefect(arg, nf);

            lvi.SubItems.Add(nf.PercentDefect.ToString(CultureInfo.InvariantCulture));
            _lvDeductions.Items.Add(lvi);
            // Selecting the new row raises OnDeductionSelected through the handler hooked in
            // OnLoad, which configures the inputs again for the selected row.
            _lvDeductions.EnsureVisible(_lvDeductions.Items.Count - 1);
            _lvDeductions.Items[_lvDeductions.Items.Count - 1].Selected = true;
            CalculateTotalNetFactor();
            _lvDeductions.Refresh();
            SetBtnBackColors();
        }

        private void OnBtnAddClick(object sender, EventArgs e)
        {
            // A label starting with "C" means the button is in Cancel mode. Cancel restores the
            // selected item's saved arguments and then switches the label back to Add.
            if (_btnAdd.Text.StartsWith("C"))
            {
                if (_selectedDeductionItem != null)
                {
                    // The flag stops OnArgTextChanged from treating the restored text as a user
                    // edit and flipping the button back to Cancel.
                    _inSetMetadata = true;
                    NetFactorArgsToText((NetFactorItem)_selectedDeductionItem.Tag);
                    _inSetMetadata = false;

                    // Focus returns to the first shown box, so the restored values can be edited
                    // again.
                    FocusOnFirstArg();
                }

                SetButtonAddText(true);
            }
            else
            {
                // The menu of types is only offered while the total is below 100.
                if (NetFactor() < 100)
                {
                    // Lists every type in map order with OnAddDefect as the click handler, shown
                    // at the dialog's bottom-left corner.
                    var menu = _deductionTypeMap.Keys.ToArray().ContextMenu(OnAddDefect, false);
                    menu.Show(this, new Point(0, this.Height));
                }
                else
                {
                    SetMaxDefectReachedToolTip();
                }
            }
        }

        /// <summary>
        /// Removes the picked row and resets the boxes; another row must be picked before Update or
        /// Delete is available again.
        /// </summary>
        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            _lvDeductions.Items.Remove(_selectedDeductionItem);
            _selectedDeductionItem = null;

            CalculateTotalNetFactor();

            InitializeArgControls();
            _btnDelete.Enabled = _btnUpdate.Enabled = false;
            SetButtonAddText(true);
            SetBtnBackColors();
        }

        private void OnBtnResetToZeroClick(object sender, EventArgs e)
        {
            _selectedDeductionItem = null;

            // Copies the rows to a list first, because removing from the collection being
            // enumerated would fail.
            _lvDeductions.Items.Cast<ListViewItem>().ToList().ForEach(lvi => _lvDeductions.Items.Remove(lvi));

            // With the list empty the total is 0, so PercentSound and the assessment return to
            // 100.
            CalculateTotalNetFactor();

            InitializeArgControls();
            SetButtonAddText(true);
        }

        private void OnBtnUpdateClick(object sender, EventArgs e)
        {
            if (_selectedDeductionItem == null)
            {
                return;
            }

            // The checks run again at click time, so values changed since Update was enabled are
            // still caught.
            if (!CanSetDeduction())
            {
                return;
            }

            var deductionName = _selectedDeductionItem.Text;
            var arg = _deductionTypeMap[deductionName];

            // Recomputes the percentage from the current boxes and the log length. The result is
            // rejected if it exceeds 100 by itself or together with the other defects.
            var defect = _defectCalculator.PercentDefect(arg, _Global.LogAssessment.Length, Arg1, Arg2, Arg3, Arg4);

            // With 60 on the other rows, a recalculated 45 is refused, while 40 is stored.
            if (defect > 100 || NetFactor(_selectedDeductionItem) + defect > 100)
            {
                SetErrorToolTip();
                return;
            }
            // A zero or negative loss is stored as 0 after a warning, not rejected.
            if (defect <= 0)
            {
                defect = 0;
                SetZeroToolTip();
            }

            // Update nf values
            var nf = (NetFactorItem)_selectedDeductionItem.Tag;
            // The new value is written with the current culture, while rows loaded by UpdateData
            // use the invariant culture.
            _selectedDeductionItem.SubItems[1].Text = defect.ToString();
            nf.PercentDefect = defect;
            // The boxes are copied into the item only after the checks pass, so a refused update
            // leaves the saved arguments untouched.
            nf.Arg0 = _Global.LogAssessment.Length;
            // Hidden boxes still hold the item's stored values written by NetFactorArgsToText, so
            // those arguments are stored back unchanged.
            nf.Arg1 = Arg1;
            nf.Arg2 = Arg2;
            nf.Arg3 = Arg3;
            nf.Arg4 = Arg4;

            CalculateTotalNetFactor();
            // The boxes now match the stored item, so the Cancel label is no longer needed.
            SetButtonAddText(true);
        }

        private void SetButtonAddText(bool add)
        {
            // OnBtnAddClick tells the two modes apart by the first letter, so the Add and Cancel
            // labels must start with different letters.
            _btnAdd.Text = add ? "Add\r\nF2" : "Cancel\r\nF2";
        }

        private void OnDeductionSelected(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared; that case is ignored.
            if (_lvDeductions.Items.Count == 0 || _lvDeductions.SelectedIndices.Count == 0)
            {
                return;
            }

            // Picking a row ends any pending Cancel, because the boxes are about to be refilled
            // from that row.
            SetButtonAddText(true);
            _selectedDeductionItem = _lvDeductions.Items[_lvDeductions.SelectedIndices[0]];

            var deduction = _selectedDeductionItem.Text;

            // The last subitem is the percentage column.
            _ToolTip.Set(String.Format("Deduction:{0} Value:{1} Selected.", deduction, _selectedDeductionItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Last().Text));

            var deductionType = _deductionTypeMap[deduction];
            // Shows the row's boxes and, for the types that take no entries, recalculates the
            // item's percentage before the total is recomputed.
            ConfigureInputForDefect(deductionType, (NetFactorItem)_selectedDeductionItem.Tag);
            CalculateTotalNetFactor();

            _btnDelete.Enabled = true;
            // The checks run on the restored values, so a stored item that now fails, such as one
            // longer than the log, raises its message as soon as it is selected.
            _btnUpdate.Enabled = CanSetDeduction();
            _btnAdd.Enabled = true;
            SetBtnBackColors();

            // Activate input event handler and select first input after entry has been completed
            HookupArgsChange(false);

            // A new timer is created on every selection, the one before is stopped, and each
            // disables itself after its first tick.
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
            }

            var timer = new Timer {Interval = 200};
            _timer = timer;
            // The handler captures the local timer, not the field, so each tick stops its own
            // timer even after a newer one has replaced the field.
            timer.Tick += (obj, args) =>
            {
                timer.Enabled = false;
                // Until this tick the boxes carry no TextChanged handler, so text entered in the
                // first 200 ms is not range-checked.
                HookupArgsChange(true);
                FocusOnFirstArg();
            };
            _timer.Enabled = true;
        }

        private void FocusOnFirstArg()
        {
            // Focus goes to the first visible box in the order 1 to 4, or back to the list when
            // the type shows none.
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
        /// Each function key returns whether its button was enabled, so the base class can tell
        /// whether the key was handled.
        /// </summary>
        protected override bool OnF2()
        {
            if (_btnAdd.Enabled)
            {
                // The click handlers ignore their arguments, so nulls are passed.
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

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // The controls are reset and the saved defects loaded before the handlers are
            // attached, so loading does not trigger selection or edit handling.
            InitializeArgControls();
            UpdateData(_Global.LogAssessment.Defects);
            _lvDeductions.SelectedIndexChanged += OnDeductionSelected;
            _btnDelete.Click += OnBtnDeleteClick;

            // These first attachments are the ones ConfigureInputForDefect and the selection
            // handling later remove and add back in pairs.
            _tbArg1.TextChanged += OnArgTextChanged;
            _tbArg2.TextChanged += OnArgTextChanged;
            _tbArg3.TextChanged += OnArgTextChanged;
            _tbArg4.TextChanged += OnArgTextChanged;

            _btnAdd.Click += OnBtnAddClick;
            _btnUpdate.Click += OnBtnUpdateClick;
            _btnResetToZero.Click += OnBtnResetToZeroClick;

            // The labels set PercentSound from the stored value, not from the rows just loaded.
            SetLogAssessmentLabels();
            _lvDeductions.Focus();
            if (_lvDeductions.Items.Count > 0)
            {
                // Focusing the first row does not select it, so no boxes are shown until the user
                // picks a row.
                _lvDeductions.Items[0].Focused = true;
            }
        }

        /// <summary>
        /// Sets the colours from the button's Enabled state, using the theme colours for enabled or
        /// disabled buttons.
        /// </summary>
        private void SetBtnBackColor(Button btn)
        {
            Color backColor;

            if (btn.Enabled)
            {
                backColor = Theme.ButtonBackColor;
                btn.ForeColor = Theme.ForeColor;
            }
            else
            {
                backColor = Theme.DisabledBackColor;
                btn.ForeColor = Theme.DisabledForeColor;
            }

            // The button is only repainted when its colour actually changes.
            if (backColor != btn.BackColor)
            {
                btn.BackColor = backColor;
                btn.Refresh();
            }
        }

        private void HookupArgsChange(bool activate)
        {
            // Adding and removing must stay paired; adding twice would make OnArgTextChanged run
            // twice for each edit.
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

        private void SetBtnBackColors()
        {
            SetBtnBackColor(_btnAdd);
            SetBtnBackColor(_btnDelete);
            SetBtnBackColor(_btnResetToZero);
            SetBtnBackColor(_btnUpdate);
        }

        /// <summary>
        /// Each of these helpers binds one label and box to their view metadata entries and shows
        /// them; the deduction helpers also show the Deduction caption.
        /// </summary>
        private void SetDeductionDepthArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.DeductionDepthArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.DeductionDepthArg);

            _lblArg2.Visible = _tbArg2.Visible = _lblDeduction.Visible = true;
        }

        private void SetDeductionDiameterArgMetadata()
        {
            _lblArg3.SetMetadata(NetFactorViewMetadata.DeductionDiameterArgLabel);
            _tbArg3.SetMetadata(NetFactorViewMetadata.DeductionDiameterArg);

            _lblArg3.Visible = _tbArg3.Visible = _lblDeduction.Visible = true;
        }

        /// <summary>
        /// Takes the label and box as arguments because the deduction length goes in the first,
        /// second or fourth box, depending on the type.
        /// </summary>
        private void SetDeductionLengthArgMetadata(MetadataLabel label, MetadataTextBox textBox)
        {
            label.SetMetadata(NetFactorViewMetadata.DeductionLengthArgLabel);
            textBox.SetMetadata(NetFactorViewMetadata.DeductionLengthArg);

            label.Visible = textBox.Visible = _lblDeduction.Visible = true;
        }

        private void SetDeductionWidthArgMetadata()
        {
            _lblArg3.SetMetadata(NetFactorViewMetadata.DeductionWidthArgLabel);
            _tbArg3.SetMetadata(NetFactorViewMetadata.DeductionWidthArg);

            _lblArg3.Visible = _tbArg3.Visible = _lblDeduction.Visible = true;
        }

        private void SetDefectThicknessArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.DefectThicknessArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.DefectThicknessArg);

            _lblArg2.Visible = _tbArg2.Visible = _lblDeduction.Visible = true;
        }

        private void SetErrorToolTip()
        {
            // Used both for bad parameters and for a total over 100, so the message names both.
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
            // CurrentTree is never null, so only a missing assessment leads to the "Unable to
            // Calc" text.
            if (LogAssessment != null && CurrentTree != null)
            {
                _lblLogNumberValue.Text = LogAssessment.LogNumber.ToString(CultureInfo.InvariantCulture);
                _lblLogGradeValue.Text = LogAssessment.Grade;

                // A stored length of 99 is replaced by the tree's total height minus the lengths
                // of all other logs not stored as 99, rounded. A height of 30 with logs of 8 and
                // 10 gives 12.
                LogLength = LogAssessment.Length != 99
                                 ? LogAssessment.Length
                                 : (Int32?)
                                   Math.Round(Convert.ToDouble(CurrentTree.TotalHeight -
                                                               CurrentTree.LogAssessments
                                                                   .Where(la => la.Length != 99).Sum(la => la.Length)));

                _lblLogLengthValue.Text = LogLength.ToString();
                // With no sound percentage stored the log starts fully sound, so the deduction
                // shows 0.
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

            _lblArg1.Visible = _tbArg1.Visible = true;
        }

        /// <summary>
        /// This only refreshes the stored log length on the selected item; no box is shown for it.
        /// </summary>
        private void SetLogLengthArgMetadata()
        {
            if (_selectedDeductionItem != null)
            {
                var nf = _selectedDeductionItem.Tag as NetFactorItem;

                if (nf != null)
                {
                    // Assigns the stored log length from the global assessment.
                    nf.Arg0 = _Global.LogAssessment.Length;
                }
            }
        }

        protected override void SetMetadata()
        {
            // Runs the base setup first, then binds each header label and button to its entry in
            // the net-factor metadata.
            base.SetMetadata();

            var pm = NetFactorViewMetadata;

            _lblLog.SetMetadata(pm.LogNumber);
            _lblLogNumberValue.SetMetadata(pm.LogNumber);
            _lblLogGrade.SetMetadata(pm.Grade);
            _lblLogGradeValue.SetMetadata(pm.Grade);
            _lblLogLength.SetMetadata(pm.Length);
            _lblLogLengthValue.SetMetadata(pm.Length);
            _lblTotalNF.SetMetadata(pm.TotalNf);
            _lblTotalNFValue.SetMetadata(pm.TotalNf);
            _lblTotalNFValue.SetMetadata(pm.TotalNf);
            _btnAdd.SetMetadata(pm.BtnAdd);
            _btnDelete.SetMetadata(pm.BtnDelete);
            _btnUpdate.SetMetadata(pm.BtnUpdate);
            _btnResetToZero.SetMetadata(pm.BtnResetToZero);
        }

        private void NetFactorArgsToText(NetFactorItem nf)
        {
            // The nullable values are written with the current culture, which is the culture
            // GetArg parses with, so the values read back as the same numbers.
            _tbArg1.Text = nf.Arg1.HasValue ? nf.Arg1.ToString() : String.Empty;
            _tbArg2.Text = nf.Arg2.HasValue ? nf.Arg2.ToString() : String.Empty;
            _tbArg3.Text = nf.Arg3.HasValue ? nf.Arg3.ToString() : String.Empty;
            _tbArg4.Text = nf.Arg4.HasValue ? nf.Arg4.ToString() : String.Empty;
        }

        /// <summary>
        /// Handlers are unhooked and the flag set before the boxes are refilled, so the
        /// programmatic text is not taken as a user edit. Each type then shows only the boxes its
        /// calculation uses.
        /// </summary>
        private void ConfigureInputForDefect(VolumeDeductionType volumeDeductionType, NetFactorItem nf)
        {
            HookupArgsChange(false);
            _inSetMetadata = true;

            // The item's log length is refreshed from the global assessment each time its inputs
            // are shown.
            nf.Arg0 = _Global.LogAssessment.Length;
            // Every box is hidden and cleared before the item's arguments are written back in, so
            // values from the previously selected type do not remain.
            InitializeArgControls();
            NetFactorArgsToText(nf);

            switch (volumeDeductionType)
            {
                case VolumeDeductionType.CrotchRotPocket:
                case VolumeDeductionType.PeckySmallCur:
                case VolumeDeductionType.Burls:
                case VolumeDeductionType.HollowConks:
                    SetLogLengthArgMetadata();
                    // These types take no entries, so their percentage is recalculated at once
                    // from the item itself.
                    nf.PercentDefect = _defectCalculator.PercentDefect(nf);
                    break;
                case VolumeDeductionType.BadSeamCat1:
                case VolumeDeductionType.BadSeamCat2:
                    // Log diameter goes in the first box and rot diameter in the second, the pair
                    // that CanSetDeduction compares.
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetRotDiameterArgMetadata();
                    break;
                // Log diameter, deduction length and deduction diameter fill the first three
                // boxes, matching the three values CanSetDeduction checks.
                case VolumeDeductionType.SboRot:
                case VolumeDeductionType.PeckySmallPith:
                case VolumeDeductionType.TrunkRot:
                case VolumeDeductionType.MissingBark:
                case VolumeDeductionType.LightningStrike:
                case VolumeDeductionType.WildSeriousSweep:
                case VolumeDeductionType.Split:
                case VolumeDeductionType.Deform:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg2, _tbArg2);
                    SetDeductionDiameterArgMetadata();
                    break;
                // The thickness sits in the second box, next to the log diameter it is compared
                // with.
                case VolumeDeductionType.FireScar:
                case VolumeDeductionType.GallsFrost:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDefectThicknessArgMetadata();
                    break;
                // Butt rot shows only the percentage box, without the Deduction caption.
                case VolumeDeductionType.ButtRot:
                    SetPercentDeductionArgMetadata();
                    break;
                // The deduction length uses the first box here, which is the box CanSetDeduction
                // reads for these types.
                case VolumeDeductionType.CrotchRot:
                case VolumeDeductionType.SboDeadReject:
                    SetLogLengthArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg1, _tbArg1);
                    break;
                // Diameter, depth, width and length fill boxes one to four; the fourth is compared
                // with the log length.
                case VolumeDeductionType.EllipticalBowText:
                case VolumeDeductionType.Blisters:
                case VolumeDeductionType.Pitch:
                case VolumeDeductionType.Frost:
                    SetLogLengthArgMetadata();
                    SetLogDiameterArgMetadata();
                    SetDeductionDepthArgMetadata();
                    SetDeductionWidthArgMetadata();
                    SetDeductionLengthArgMetadata(_lblArg4, _tbArg4);
                    break;
                case VolumeDeductionType.ButtEndSplit:
                case VolumeDeductionType.Galls:
                case VolumeDeductionType.ShakesExceptWindshake:
                // These types show no boxes and keep their stored percentage.
                case VolumeDeductionType.Unknown:
                case VolumeDeductionType.Other:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("volumeDeductionType", "This is an invalid deduction type.");
            }

            HookupArgsChange(true);
            _inSetMetadata = false;
        }

        /// <summary>
        /// The percentage and rot-diameter helpers leave the Deduction caption hidden, unlike the
        /// deduction helpers.
        /// </summary>
        private void SetPercentDeductionArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.PercentDeductionArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.PercentDeductionArg);

            _lblArg2.Visible = _tbArg2.Visible = true;
        }

        private void SetRotDiameterArgMetadata()
        {
            _lblArg2.SetMetadata(NetFactorViewMetadata.RotDiameterArgLabel);
            _tbArg2.SetMetadata(NetFactorViewMetadata.RotDiameterArg);

            _lblArg2.Visible = _tbArg2.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out every control for a 640 by 480 client area. The design-time texts are replaced
        /// on load: the boxes are cleared and hidden by InitializeArgControls, the value labels are
        /// rewritten by SetLogAssessmentLabels, and every handler is attached in OnLoad rather than
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this._lvDeductions = new System.Windows.Forms.ListView();
            this.DefectType = new System.Windows.Forms.ColumnHeader();
            this.PercentDefect = new System.Windows.Forms.ColumnHeader();
            this._lblTotalNFValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTotalNF = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogLengthValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogGradeValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogGrade = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogNumberValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLog = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg3 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg3 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg4 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg4 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg2 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg1 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnResetToZero = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnDelete = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnUpdate = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnAdd = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblDeduction = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // _lblLog
            // 
            this._lblLog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLog.Location = new System.Drawing.Point(18, 34);
            this._lblLog.Name = "_lblLog";
            this._lblLog.Size = new System.Drawing.Size(49, 34);
            this._lblLog.Text = "Log";
            this._lblLog.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lvDeductions
            // 
            this._lvDeductions.Columns.Add(this.DefectType);
            this._lvDeductions.Columns.Add(this.PercentDefect);
            this._lvDeductions.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lvDeductions.FullRowSelect = true;
            this._lvDeductions.Location = new System.Drawing.Point(16, 71);
            this._lvDeductions.Name = "_lvDeductions";
            this._lvDeductions.Size = new System.Drawing.Size(609, 160);
            this._lvDeductions.TabIndex = 0;
            this._lvDeductions.View = System.Windows.Forms.View.Details;
            // 
            // DefectType
            // 
            this.DefectType.Text = "Type";
            this.DefectType.Width = 255;
            // 
            // PercentDefect
            // 
            this.PercentDefect.Text = "Value";
            this.PercentDefect.Width = 100;
            // 
            // lbTooltip
            // 
            this.lbTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbTooltip.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(640, 31);
            this.lbTooltip.Text = "tooltip";
            // 
            // _lblLogNumberValue
            // 
            this._lblLogNumberValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogNumberValue.Location = new System.Drawing.Point(76, 34);
            this._lblLogNumberValue.Name = "_lblLogNumberValue";
            this._lblLogNumberValue.Size = new System.Drawing.Size(38, 34);
            this._lblLogNumberValue.Text = "1";
            // 
            // _lblLogGradeValue
            // 
            this._lblLogGradeValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogGradeValue.Location = new System.Drawing.Point(207, 34);
            this._lblLogGradeValue.Name = "_lblLogGradeValue";
            this._lblLogGradeValue.Size = new System.Drawing.Size(38, 34);
            this._lblLogGradeValue.Text = "1";
            // 
            // _lblLogGrade
            // 
            this._lblLogGrade.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogGrade.Location = new System.Drawing.Point(131, 34);
            this._lblLogGrade.Name = "_lblLogGrade";
            this._lblLogGrade.Size = new System.Drawing.Size(71, 34);
            this._lblLogGrade.Text = "Grade";
            this._lblLogGrade.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblLogLengthValue
            // 
            this._lblLogLengthValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogLengthValue.Location = new System.Drawing.Point(347, 34);
            this._lblLogLengthValue.Name = "_lblLogLengthValue";
            this._lblLogLengthValue.Size = new System.Drawing.Size(38, 34);
            this._lblLogLengthValue.Text = "1";
            // 
            // _lblLogLength
            // 
            this._lblLogLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogLength.Location = new System.Drawing.Point(261, 34);
            this._lblLogLength.Name = "_lblLogLength";
            this._lblLogLength.Size = new System.Drawing.Size(82, 34);
            this._lblLogLength.Text = "Length";
            this._lblLogLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblTotalNFValue
            // 
            this._lblTotalNFValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblTotalNFValue.Location = new System.Drawing.Point(581, 34);
            this._lblTotalNFValue.Name = "_lblTotalNFValue";
            this._lblTotalNFValue.Size = new System.Drawing.Size(51, 34);
            this._lblTotalNFValue.Text = "100";
            // 
            // _lblTotalNF
            // 
            this._lblTotalNF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblTotalNF.Location = new System.Drawing.Point(429, 34);
            this._lblTotalNF.Name = "_lblTotalNF";
            this._lblTotalNF.Size = new System.Drawing.Size(146, 34);
            this._lblTotalNF.Text = "Deduction %";
            this._lblTotalNF.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbArg1
            // 
            this._tbArg1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbArg1.Location = new System.Drawing.Point(229, 249);
            this._tbArg1.Name = "_tbArg1";
            this._tbArg1.Size = new System.Drawing.Size(64, 38);
            this._tbArg1.TabIndex = 1;
            this._tbArg1.Text = "99.0";
            // 
            // _lblArg1
            // 
            this._lblArg1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblArg1.Location = new System.Drawing.Point(4, 250);
            this._lblArg1.Name = "_lblArg1";
            this._lblArg1.Size = new System.Drawing.Size(214, 34);
            this._lblArg1.Text = "Log Diameter (cm):";
            this._lblArg1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblDeduction
            // 
            this._lblDeduction.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblDeduction.Location = new System.Drawing.Point(16, 306);
            this._lblDeduction.Name = "_lblDeduction";
            this._lblDeduction.Size = new System.Drawing.Size(126, 30);
            this._lblDeduction.Text = "Deduction:";
            this._lblDeduction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblArg2
            // 
            this._lblArg2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblArg2.Location = new System.Drawing.Point(156, 306);
            this._lblArg2.Name = "_lblArg2";
            this._lblArg2.Size = new System.Drawing.Size(140, 28);
            this._lblArg2.Text = "Arg 2 label";
            this._lblArg2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblArg3
            // 
            this._lblArg3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblArg3.Location = new System.Drawing.Point(314, 306);
            this._lblArg3.Name = "_lblArg3";
            this._lblArg3.Size = new System.Drawing.Size(140, 28);
            this._lblArg3.Text = "Arg 2 label";
            this._lblArg3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblArg4
            // 
            this._lblArg4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblArg4.Location = new System.Drawing.Point(474, 306);
            this._lblArg4.Name = "_lblArg4";
            this._lblArg4.Size = new System.Drawing.Size(140, 28);
            this._lblArg4.Text = "Arg 2 label";
            this._lblArg4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbArg2
            // 
            this._tbArg2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbArg2.Location = new System.Drawing.Point(195, 337);
            this._tbArg2.Name = "_tbArg2";
            this._tbArg2.Size = new System.Drawing.Size(64, 38);
            this._tbArg2.TabIndex = 2;
            this._tbArg2.Text = "99.0";
            // 
            // _tbArg3
            // 
            this._tbArg3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbArg3.Location = new System.Drawing.Point(351, 337);
            this._tbArg3.Name = "_tbArg3";
            this._tbArg3.Size = new System.Drawing.Size(64, 38);
            this._tbArg3.TabIndex = 3;
            this._tbArg3.Text = "99.0";
            // 
            // _tbArg4
            // 
            this._tbArg4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbArg4.Location = new System.Drawing.Point(515, 337);
            this._tbArg4.Name = "_tbArg4";
            this._tbArg4.Size = new System.Drawing.Size(64, 38);
            this._tbArg4.TabIndex = 4;
            this._tbArg4.Text = "99.0";
            // 
            // _btnAdd
            // 
            this._btnAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnAdd.Location = new System.Drawing.Point(10, 394);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(144, 70);
            this._btnAdd.TabIndex = 5;
            this._btnAdd.TabStop = false;
            this._btnAdd.Text = "Add F2";
            // 
            // _btnUpdate
            // 
            this._btnUpdate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnUpdate.Location = new System.Drawing.Point(167, 394);
            this._btnUpdate.Name = "_btnUpdate";
            this._btnUpdate.Size = new System.Drawing.Size(144, 70);
            this._btnUpdate.TabIndex = 6;
            this._btnUpdate.TabStop = false;
            this._btnUpdate.Text = "Update F3";
            // 
            // _btnDelete
            // 
            this._btnDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnDelete.Location = new System.Drawing.Point(327, 394);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(144, 70);
            this._btnDelete.TabIndex = 7;
            this._btnDelete.TabStop = false;
            this._btnDelete.Text = "Del F4";
            // 
            // _btnResetToZero
            // 
            this._btnResetToZero.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnResetToZero.Location = new System.Drawing.Point(484, 393);
            this._btnResetToZero.Name = "_btnResetToZero";
            this._btnResetToZero.Size = new System.Drawing.Size(144, 70);
            this._btnResetToZero.TabIndex = 8;
            this._btnResetToZero.TabStop = false;
            this._btnResetToZero.Text = "NF=0 F5";
            // 
            // PcNetFactorDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this._lblDeduction);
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
            this.Controls.Add(this._btnResetToZero);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnUpdate);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._lvDeductions);
            this.Controls.Add(this.lbTooltip);
            this.Name = "PcNetFactorDlg";
            this.Text = "Net Factor";
            this.ResumeLayout(false);

        }
    }
}
