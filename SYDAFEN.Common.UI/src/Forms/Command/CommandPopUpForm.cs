/*
 * Shows a keypad of twelve numeric keys and five function keys, and reports which key the user
 * picked. The controller supplies the title and two label arrays. OnLoad labels each button from
 * them, leaves unlabelled buttons disabled, and lets CommandFormStatus disable labelled ones by
 * their shortcut. A click and the matching keystroke both reach the same OnD*, OnDecimal,
 * OnSubtract or OnF* override, which checks status or the alternate-key flag before Activate
 * stores the key in _Action, sets DialogResult OK and closes. The _useAlternateFkey flags written
 * during load are read by the click handlers and F-key overrides, so buttons only act after OnLoad
 * has run.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Forms.Command
{
    /// <summary>
    /// Pop-up keypad; the chosen key is left in _Action with DialogResult OK before the dialog
    /// closes.
    /// </summary>
    public class CommandPopUpForm : Dialog
    {
        #region Member Variables

        /// <summary>
        /// Enable map keyed by the same strings ConfigButton receives ("0" to "9", ".", "-", "F2"
        /// to "F12"). It is consulted at load to set Enabled, and again on every digit, dot or dash
        /// keystroke.
        /// </summary>
        private readonly CommandFormStatus _buttonStatus;
        /// <summary>
        /// Supplies the window title and the NumericText and FunctionText labels that OnLoad reads.
        /// </summary>
        private readonly ICommandController _commandController;

        //Buttons Section
        private readonly Label _headerTxt;

        /// <summary>
        /// Indexed by function-key number 2 to 6, never 0 or 1. True when that button shows its
        /// alternate key, F8 on F2 through F12 on F6.
        /// </summary>
        private readonly bool[] _useAlternateFkey = new bool[7];
        /// <summary>
        /// Read by the caller after closing; stays None unless a key was activated.
        /// </summary>
        public CommandAction _Action;
        /// <summary>
        /// Created in InitializeComponent and labelled in OnLoad. Only _btnF2 to _btnF6 can stand
        /// for either of two keys, F2 to F6 or F8 to F12.
        /// </summary>
        private Buttons.BaseButton _btn0;
        private Buttons.BaseButton _btn1;
        private Buttons.BaseButton _btn2;
        private Buttons.BaseButton _btn3;
        private Buttons.BaseButton _btn4;
        private Buttons.BaseButton _btn5;
        private Buttons.BaseButton _btn6;
        private Buttons.BaseButton _btn7;
        private Buttons.BaseButton _btn8;
        private Buttons.BaseButton _btn9;
        private Buttons.BaseButton _btnDash;
        private Buttons.BaseButton _btnDot;
        private Buttons.BaseButton _btnF2;
        private Buttons.BaseButton _btnF3;
        private Buttons.BaseButton _btnF4;
        private Buttons.BaseButton _btnF5;
        private Buttons.BaseButton _btnF6;
        private System.ComponentModel.IContainer components = null;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Builds only the controls; the controller and key status stay unset.
        /// </summary>
        public CommandPopUpForm()
        {
            InitializeComponent();
        }

        public CommandPopUpForm(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, Domain.LookUp.ILookupCache lookupCache, ICommandController commandController, Label headerText) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache)
        {
            // The controls must exist before OnLoad labels them, so InitializeComponent runs
            // first.
            InitializeComponent();

            // Kept for OnLoad, which reads the title again along with both label arrays.
            _commandController = commandController;
            // None is what the caller reads if the dialog closes without Activate taking a key.
            _Action = CommandAction.None;
            // Optional label outside this form; OnLoad copies the title into it when it is not
            // null.
            _headerTxt = headerText;

            // This overload takes no status, so every key's enable state comes from a new
            // CommandFormStatus.
            _buttonStatus = new CommandFormStatus();

            // The controller is dereferenced at once, so a null controller fails during
            // construction rather than at load.
            Text = _commandController.Title;
        }

        #endregion Constructors

        #region Instance Events

        /// <summary>
        /// Same as the previous constructor, except the caller supplies the status map that enables
        /// or disables keys by shortcut.
        /// </summary>
        public CommandPopUpForm(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, Domain.LookUp.ILookupCache lookupCache, ICommandController commandController, Label headerText, CommandFormStatus status) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache)
        {
            InitializeComponent();
            _commandController = commandController;
            _Action = CommandAction.None;
            _headerTxt = headerText;
            // A null status falls back to an empty status object.
            _buttonStatus = status ?? new CommandFormStatus();
            Text = _commandController.Title;
        }

        #endregion Instance Events

        #region Private Methods

        /// <summary>
        /// Clicks and keyboard shortcuts both end here, so this Enabled check stops a disabled key
        /// from acting when typed. It returns true whether or not the key was taken.
        /// </summary>
        private bool Activate(Button b, CommandAction a)
        {
            // A disabled button ignores the call, leaving _Action, DialogResult and the open
            // dialog unchanged.
            if (b.Enabled)
            {
                _Action = a;
                // Set before Close so the code that showed the dialog sees OK alongside _Action.
                DialogResult = DialogResult.OK;
                // Several enum names share each value, so the logged name may be an alias such as
                // Exit rather than B1.
                Log.Debug($"CommandForm selection = {a.ToString()}");
                Close();
            }
            return true;
        }

        /// <summary>
        /// Labels one of the F2 to F6 buttons. When the label at buttonIndex is null and the label
        /// six places on is set, the button shows that key instead. For example, index 3 with only
        /// functionText[9] set shows F9, and _useAlternateFkey tells the click handler.
        /// </summary>
        private void ConfigButton(Button b, int buttonIndex, string[] functionText, EventHandler onClick)
        {
            // Check for secondary function keys (unlikely - here for completeness)
            if (functionText.Length > buttonIndex + 6 && functionText[buttonIndex] == null && functionText[buttonIndex + 6] != null)
            {
                // Reaching buttonIndex + 6 needs functionText to hold at least buttonIndex + 7
                // entries; F6's alternate reads index 12.
                ConfigButton(b, functionText[buttonIndex + 6], $"F{buttonIndex + 6}", onClick);
                // Recorded per button so the click handler and F-key overrides treat this button
                // as the alternate key. In this case, ConfigButton looked up its status under "F8"
                // to "F12".
                _useAlternateFkey[buttonIndex] = true;
            }
            else
            {
                // The normal path, taken even when both entries are null; a null primary label
                // then disables the button. For example, index 4 with functionText[4] "Cluster"
                // shows "Cluster\r\nF4" and looks up status as "F4".
                ConfigButton(b, functionText[buttonIndex], $"F{buttonIndex}", onClick);
                // Reset explicitly, so a button configured again with its primary key no longer
                // routes to the alternate.
                _useAlternateFkey[buttonIndex] = false;
            }
        }

        /// <summary>
        /// An empty or null label disables the button and attaches no handler. Otherwise the label
        /// sits above its shortcut, e.g. "Save\r\n5", and dot or dash shortcuts go in parentheses,
        /// "Save\r\n(.)".
        /// </summary>
        private void ConfigButton(Button b, string txt, string shortcut, EventHandler onClick)
        {
            if (string.IsNullOrEmpty(txt))
            {
                b.Enabled = false;
                // Text is cleared as well, so a designer placeholder such as "F6" or "(-)" does
                // not show on an unused key.
                b.Text = null;
            }
            else
            {
                b.MakeMultiLine();
                // Trim lets a padded shortcut such as " . " still get parentheses; the status
                // lookup below uses the untrimmed string.
                var isDotOrDash = shortcut.Trim() == "." || shortcut.Trim() == "-";

                b.Text = string.Format(isDotOrDash ? "{0}\r\n({1})" : "{0}\r\n{1}", txt, shortcut);
                if (onClick != null)
                {
                    // Handlers are added, not replaced, so configuring the same button twice
                    // attaches its action twice.
                    b.Click += onClick;
                }

                // Status is applied after the label, so it can still disable a labelled key; an
                // unlabelled key was already disabled above and status never reaches it.
                if (_buttonStatus != null)
                {
                    // The result overwrites Enabled outright, so a true status also enables a
                    // button that an earlier configuration had disabled.
                    var status = _buttonStatus.GetStatus(shortcut);
                    b.Enabled = status;
                }
            }
        }

        /// <summary>
        /// Each numeric click handler forwards to its keyboard override, so clicks and keystrokes
        /// share one status check.
        /// </summary>
        private void OnBtn0Click(object sender, EventArgs e) => OnD0();

        private void OnBtn1Click(object sender, EventArgs e) => OnD1();

        private void OnBtn2Click(object sender, EventArgs e) => OnD2();

        private void OnBtn3Click(object sender, EventArgs e) => OnD3();

        private void OnBtn4Click(object sender, EventArgs e) => OnD4();

        private void OnBtn5Click(object sender, EventArgs e) => OnD5();

        private void OnBtn6Click(object sender, EventArgs e) => OnD6();

        private void OnBtn7Click(object sender, EventArgs e) => OnD7();

        private void OnBtn8Click(object sender, EventArgs e) => OnD8();

        private void OnBtn9Click(object sender, EventArgs e) => OnD9();

        /// <summary>
        /// Dash and dot buttons forward the same way, to OnSubtract and OnDecimal.
        /// </summary>
        private void OnBtnDashClick(object sender, EventArgs e) => OnSubtract();

        private void OnBtnDotClick(object sender, EventArgs e) => OnDecimal();

        /// <summary>
        /// Routes to F8 when ConfigButton put the alternate key on this button.
        /// </summary>
        private void OnBtnF2Click(object sender, EventArgs e)
        {
            // True only when ConfigButton found no F2 label but found an F8 label.
            if (_useAlternateFkey[2])
            {
                OnF8();
            }
            else
            {
                OnF2();
            }
        }

        private void OnBtnF3Click(object sender, EventArgs e)
        {
            if (_useAlternateFkey[3])
            {
                OnF9();
            }
            else
            {
                OnF3();
            }
        }

        private void OnBtnF4Click(object sender, EventArgs e)
        {
            if (_useAlternateFkey[4])
            {
                OnF10();
            }
            else
            {
                OnF4();
            }
        }

        private void OnBtnF5Click(object sender, EventArgs e)
        {
            if (_useAlternateFkey[5])
            {
                OnF11();
            }
            else
            {
                OnF5();
            }
        }

        /// <summary>
        /// The F6 button pairs with F12; F7 has no button in this form.
        /// </summary>
        private void OnBtnF6Click(object sender, EventArgs e)
        {
            if (_useAlternateFkey[6])
            {
                OnF12();
            }
            else
            {
                OnF6();
            }
        }

        /// <summary>
        /// Digit keys check the status map before Activate checks Enabled, so a key refused by
        /// status does nothing from the keyboard either.
        /// </summary>
        protected override bool OnD0()
        {
            // The "0" here must match the shortcut string ConfigButton used for _btn0, or the
            // status map would answer for a different key.
            if (_buttonStatus.GetStatus("0"))
            {
                Activate(_btn0, CommandAction.B0);
            }
            return true;
        }

        protected override bool OnD1()
        {
            if (_buttonStatus.GetStatus("1"))
            {
                Activate(_btn1, CommandAction.B1);
            }
            return true;
        }

        protected override bool OnD2()
        {
            if (_buttonStatus.GetStatus("2"))
            {
                Activate(_btn2, CommandAction.B2);
            }
            return true;
        }

        protected override bool OnD3()
        {
            if (_buttonStatus.GetStatus("3"))
            {
                Activate(_btn3, CommandAction.B3);
            }
            return true;
        }

        protected override bool OnD4()
        {
            if (_buttonStatus.GetStatus("4"))
            {
                Activate(_btn4, CommandAction.B4);
            }
            return true;
        }

        protected override bool OnD5()
        {
            if (_buttonStatus.GetStatus("5"))
            {
                Activate(_btn5, CommandAction.B5);
            }

            return true;
        }

        protected override bool OnD6()
        {
            if (_buttonStatus.GetStatus("6"))
            {
                Activate(_btn6, CommandAction.B6);
            }

            return true;
        }

        protected override bool OnD7()
        {
            if (_buttonStatus.GetStatus("7"))
            {
                Activate(_btn7, CommandAction.B7);
            }

            return true;
        }

        protected override bool OnD8()
        {
            if (_buttonStatus.GetStatus("8"))
            {
                Activate(_btn8, CommandAction.B8);
            }

            return true;
        }

        protected override bool OnD9()
        {
            if (_buttonStatus.GetStatus("9"))
            {
                Activate(_btn9, CommandAction.B9);
            }
            return true;
        }

        /// <summary>
        /// The dot button and OemPeriod both arrive here and are checked under ".".
        /// </summary>
        protected override bool OnDecimal()
        {
            if (_buttonStatus.GetStatus("."))
            {
                Activate(_btnDot, CommandAction.Bdot);
            }

            return true;
        }

        /// <summary>
        /// F8 to F12 are alternates that share the F2 to F6 buttons (F10 uses F4), so their Enabled
        /// state is that button's; a key acts only while the button stands for it.
        /// </summary>
        protected override bool OnF10() => !_useAlternateFkey[4] || Activate(_btnF4, CommandAction.F10);

        protected override bool OnF11() => !_useAlternateFkey[5] || Activate(_btnF5, CommandAction.F11);

        protected override bool OnF12() => !_useAlternateFkey[6] || Activate(_btnF6, CommandAction.F12);

        /// <summary>
        /// When the button carries F8, the short-circuit returns true without calling Activate. F2
        /// is then ignored rather than selecting the F8 command.
        /// </summary>
        protected override bool OnF2() => _useAlternateFkey[2] || Activate(_btnF2, CommandAction.F2);

        protected override bool OnF3() => _useAlternateFkey[3] || Activate(_btnF3, CommandAction.F3);

        protected override bool OnF4() => _useAlternateFkey[4] || Activate(_btnF4, CommandAction.F4);

        protected override bool OnF5() => _useAlternateFkey[5] || Activate(_btnF5, CommandAction.F5);

        protected override bool OnF6() => _useAlternateFkey[6] || Activate(_btnF6, CommandAction.F6);

        /// <summary>
        /// Mirror of OnF2: F8 is ignored unless the F2 button was switched to it. In that case F8
        /// activates that same button with the F8 action.
        /// </summary>
        protected override bool OnF8() => !_useAlternateFkey[2] || Activate(_btnF2, CommandAction.F8);

        protected override bool OnF9() => !_useAlternateFkey[3] || Activate(_btnF3, CommandAction.F9);

        /// <summary>
        /// Labels and enables every key. Because ConfigButton is what attaches the click handlers,
        /// buttons do nothing until this runs.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // Resets any minimized or maximized state before the keypad is shown.
            WindowState = FormWindowState.Normal;

            if (_headerTxt != null)
            {
                // The header mirrors the title the constructor already put on the window.
                _headerTxt.Text = _commandController.Title;
            }

            // Every button becomes multi-line before labels containing a line break are assigned.
            Controls.OfType<System.Windows.Forms.Button>().ForEach(ControlExtension.MakeMultiLine);

            // NumericText needs at least 12 entries: 0 to 9 for the digits, 10 for dot, 11 for
            // dash.
            var numpadText = _commandController.NumericText;
            // A null or empty entry leaves that key disabled. For example, numpadText[8] null
            // disables _btn8, so key 8 then does nothing even if its status allows it.
            ConfigButton(_btn0, numpadText[0], "0", OnBtn0Click);
            ConfigButton(_btn1, numpadText[1], "1", OnBtn1Click);
            ConfigButton(_btn2, numpadText[2], "2", OnBtn2Click);
            ConfigButton(_btn3, numpadText[3], "3", OnBtn3Click);
            ConfigButton(_btn4, numpadText[4], "4", OnBtn4Click);
            ConfigButton(_btn5, numpadText[5], "5", OnBtn5Click);
            ConfigButton(_btn6, numpadText[6], "6", OnBtn6Click);
            ConfigButton(_btn7, numpadText[7], "7", OnBtn7Click);
            ConfigButton(_btn8, numpadText[8], "8", OnBtn8Click);
            ConfigButton(_btn9, numpadText[9], "9", OnBtn9Click);
            ConfigButton(_btnDot, numpadText[10], ".", OnBtnDotClick);
            ConfigButton(_btnDash, numpadText[11], "-", OnBtnDashClick);

            // Entries 2 to 6 of FunctionText are always read; 8 to 12 only as alternates.
            var functionText = _commandController.FunctionText;
            // Each call may set or clear the button's alternate flag, which the click handler and
            // F-key overrides read from then on.
            ConfigButton(_btnF2, 2, functionText, OnBtnF2Click);
            ConfigButton(_btnF3, 3, functionText, OnBtnF3Click);
            ConfigButton(_btnF4, 4, functionText, OnBtnF4Click);
            ConfigButton(_btnF5, 5, functionText, OnBtnF5Click);
            ConfigButton(_btnF6, 6, functionText, OnBtnF6Click);
        }

        /// <summary>
        /// Keypad digits go through the same status and Enabled checks as the top-row digits.
        /// </summary>
        protected override bool OnNumPad0() => OnD0();

        /// <summary>
        /// NumPad 1 to 9 forward to OnD1 to OnD9 the same way NumPad 0 does.
        /// </summary>
        protected override bool OnNumPad1() => OnD1();

        protected override bool OnNumPad2() => OnD2();

        protected override bool OnNumPad3() => OnD3();

        protected override bool OnNumPad4() => OnD4();

        protected override bool OnNumPad5() => OnD5();

        protected override bool OnNumPad6() => OnD6();

        protected override bool OnNumPad7() => OnD7();

        protected override bool OnNumPad8() => OnD8();

        protected override bool OnNumPad9() => OnD9();

        /// <summary>
        /// OemMinus ends in OnSubtract, so it selects Bdash under the "-" status like the dash
        /// button.
        /// </summary>
        protected override bool OnOemMinus() => OnSubtract();

        protected override bool OnOemPeriod() => OnDecimal();

        /// <summary>
        /// Checked under "-", the same shortcut string ConfigButton used for the dash button.
        /// </summary>
        protected override bool OnSubtract()
        {
            if (_buttonStatus.GetStatus("-"))
            {
                Activate(_btnDash, CommandAction.Bdash);
            }
            return true;
        }

        #endregion Private Methods

        #region Visual Studio Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when managed resources are being released
            // and it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Places four rows of three numeric buttons (7-8-9 at the top, 0, dot and dash at the
        /// bottom) above a row of five function buttons. The texts set here are placeholders that
        /// OnLoad replaces or clears.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnF6 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btnF5 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btnF4 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btnF3 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btnF2 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn3 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btnDash = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn6 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn9 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn2 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btnDot = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn5 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn8 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn0 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn1 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn4 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn7 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this.SuspendLayout();
            //
            // _btnF6
            //
            this._btnF6.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btnF6.Location = new System.Drawing.Point(258, 173);
            this._btnF6.Name = "_btnF6";
            this._btnF6.Size = new System.Drawing.Size(58, 48);
            this._btnF6.TabIndex = 16;
            this._btnF6.Text = "F6";
            //
            // _btnF5
            //
            this._btnF5.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btnF5.Location = new System.Drawing.Point(194, 173);
            this._btnF5.Name = "_btnF5";
            this._btnF5.Size = new System.Drawing.Size(58, 48);
            this._btnF5.TabIndex = 15;
            this._btnF5.Text = "F5";
            //
            // _btnF4
            //
            this._btnF4.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btnF4.Location = new System.Drawing.Point(132, 173);
            this._btnF4.Name = "_btnF4";
            this._btnF4.Size = new System.Drawing.Size(58, 48);
            this._btnF4.TabIndex = 14;
            this._btnF4.Text = "F4";
            //
            // _btnF3
            //
            this._btnF3.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btnF3.Location = new System.Drawing.Point(68, 173);
            this._btnF3.Name = "_btnF3";
            this._btnF3.Size = new System.Drawing.Size(58, 48);
            this._btnF3.TabIndex = 13;
            this._btnF3.Text = "F3";
            //
            // _btnF2
            //
            this._btnF2.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btnF2.Location = new System.Drawing.Point(6, 173);
            this._btnF2.Name = "_btnF2";
            this._btnF2.Size = new System.Drawing.Size(58, 48);
            this._btnF2.TabIndex = 12;
            this._btnF2.Text = "F2";
            //
            // _btn3
            //
            this._btn3.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn3.Location = new System.Drawing.Point(214, 88);
            this._btn3.Name = "_btn3";
            this._btn3.Size = new System.Drawing.Size(101, 38);
            this._btn3.TabIndex = 8;
            this._btn3.Tag = "";
            this._btn3.Text = "3";
            //
            // _btnDash
            //
            this._btnDash.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btnDash.Location = new System.Drawing.Point(214, 131);
            this._btnDash.Name = "_btnDash";
            this._btnDash.Size = new System.Drawing.Size(101, 38);
            this._btnDash.TabIndex = 11;
            this._btnDash.Text = "(-)";
            //
            // _btn6
            //
            this._btn6.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn6.Location = new System.Drawing.Point(214, 45);
            this._btn6.Name = "_btn6";
            this._btn6.Size = new System.Drawing.Size(101, 38);
            this._btn6.TabIndex = 5;
            this._btn6.Text = "6";
            //
            // _btn9
            //
            this._btn9.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn9.Location = new System.Drawing.Point(214, 2);
            this._btn9.Name = "_btn9";
            this._btn9.Size = new System.Drawing.Size(101, 38);
            this._btn9.TabIndex = 2;
            this._btn9.Text = "9";
            //
            // _btn2
            //
            this._btn2.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn2.Location = new System.Drawing.Point(109, 88);
            this._btn2.Name = "_btn2";
            this._btn2.Size = new System.Drawing.Size(101, 38);
            this._btn2.TabIndex = 7;
            this._btn2.Text = "2";
            //
            // _btnDot
            //
            this._btnDot.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btnDot.Location = new System.Drawing.Point(109, 131);
            this._btnDot.Name = "_btnDot";
            this._btnDot.Size = new System.Drawing.Size(101, 38);
            this._btnDot.TabIndex = 10;
            this._btnDot.Text = "(.)";
            //
            // _btn5
            //
            this._btn5.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn5.Location = new System.Drawing.Point(109, 45);
            this._btn5.Name = "_btn5";
            this._btn5.Size = new System.Drawing.Size(101, 38);
            this._btn5.TabIndex = 4;
            this._btn5.Text = "5";
            //
            // _btn8
            //
            this._btn8.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn8.Location = new System.Drawing.Point(108, 2);
            this._btn8.Name = "_btn8";
            this._btn8.Size = new System.Drawing.Size(101, 38);
            this._btn8.TabIndex = 1;
            this._btn8.Text = "8";
            //
            // _btn0
            //
            this._btn0.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn0.Location = new System.Drawing.Point(6, 131);
            this._btn0.Name = "_btn0";
            this._btn0.Size = new System.Drawing.Size(99, 38);
            this._btn0.TabIndex = 9;
            this._btn0.Text = "0";
            //
            // _btn1
            //
            this._btn1.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn1.Location = new System.Drawing.Point(6, 88);
            this._btn1.Name = "_btn1";
            this._btn1.Size = new System.Drawing.Size(99, 38);
            this._btn1.TabIndex = 6;
            this._btn1.Text = "1";
            //
            // _btn4
            //
            this._btn4.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn4.Location = new System.Drawing.Point(6, 45);
            this._btn4.Name = "_btn4";
            this._btn4.Size = new System.Drawing.Size(99, 38);
            this._btn4.TabIndex = 3;
            this._btn4.Text = "4";
            //
            // _btn7
            //
            this._btn7.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this._btn7.Location = new System.Drawing.Point(6, 2);
            this._btn7.Name = "_btn7";
            this._btn7.Size = new System.Drawing.Size(99, 38);
            this._btn7.TabIndex = 0;
            this._btn7.Text = "7";
            //
            // CommandPopUpForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(320, 225);
            this.ControlBox = false;
            this.Controls.Add(this._btnF6);
            this.Controls.Add(this._btnF5);
            this.Controls.Add(this._btnF4);
            this.Controls.Add(this._btnF3);
            this.Controls.Add(this._btnF2);
            this.Controls.Add(this._btn3);
            this.Controls.Add(this._btnDash);
            this.Controls.Add(this._btn6);
            this.Controls.Add(this._btn9);
            this.Controls.Add(this._btn2);
            this.Controls.Add(this._btnDot);
            this.Controls.Add(this._btn5);
            this.Controls.Add(this._btn8);
            this.Controls.Add(this._btn0);
            this.Controls.Add(this._btn1);
            this.Controls.Add(this._btn4);
            this.Controls.Add(this._btn7);
            this.Name = "CommandPopUpForm";
            this.Text = "Commands";
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #endregion Visual Studio Code
    }
}
