/*
 * Shows a pad of twelve digit and symbol buttons plus five function buttons, and hands the chosen
 * CommandAction back to the caller, with DialogResult OK, once a usable one is picked. The
 * captions come from an ICommandController. OnLoad reads its NumericText and FunctionText arrays
 * and passes each button through ConfigButton, which sets the caption, attaches the click handler
 * and sets Enabled from the shared CommandFormStatus. Button clicks and the overridden key methods
 * both end in the OnD, OnF and OnSubtract/OnDecimal methods, which call Activate to record the
 * action, log it and close the form. The _useAlternateFkey flags are set only while OnLoad
 * configures the function buttons, so F-key routing depends on OnLoad having run.
 */
namespace SYDAFEN.Common.UI.Forms.Command
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.UI.Buttons;
    using SYDAFEN.Common.UI.Controller.Core;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Extensions;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Logging;

    /// <summary>
    /// Pop-up pad of digit, dot, dash and F2 to F6 buttons; the chosen command is left in _Action
    /// with DialogResult OK.
    /// </summary>
    public class CommandPopUpForm : Dialog
    {
        /// <summary>
        /// Indexed by function key number 2 to 6; true means that button stands for the key six
        /// higher (F2 becomes F8).
        /// </summary>
        private readonly bool[] _useAlternateFkey = new bool[7];

        private readonly IContainer components = null;

        private BaseButton _btn0;
        private BaseButton _btn1;
        private BaseButton _btn2;
        private BaseButton _btn3;
        private BaseButton _btn4;
        private BaseButton _btn5;
        private BaseButton _btn6;
        private BaseButton _btn7;
        private BaseButton _btn8;
        private BaseButton _btn9;

        private BaseButton _btnDash;
        private BaseButton _btnDot;

        private BaseButton _btnF2;
        private BaseButton _btnF3;
        private BaseButton _btnF4;
        private BaseButton _btnF5;
        private BaseButton _btnF6;

        /// <summary>
        /// Keyed by shortcut strings: "0" to "9", ".", "-", and "F2" to "F12" for the function
        /// buttons. It is read in two places: when buttons are configured, to set Enabled, and
        /// again on each digit, dot or dash key, before Activate runs.
        /// </summary>
        private readonly CommandFormStatus _buttonStatus;

        /// <summary>
        /// Supplies Title, NumericText and FunctionText; the last two are read in OnLoad and hold
        /// the button captions.
        /// </summary>
        private readonly ICommandController _commandController;

        /// <summary>
        /// An optional label outside this form; OnLoad writes the controller's Title into it only
        /// when it is not null.
        /// </summary>
        private readonly Label _headerTxt;

        /// <summary>
        /// Starts as CommandAction.None in the constructors that take services, and only Activate
        /// changes it, so a form closed any other way still reads None.
        /// </summary>
        public CommandAction _Action;

        /// <summary>
        /// Builds the controls only; the controller, button status and header label stay null.
        /// </summary>
        public CommandPopUpForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Uses a fresh default CommandFormStatus, so the button states come from whatever
        /// GetStatus returns for a new instance.
        /// </summary>
        public CommandPopUpForm(
            IDomainProcessor domainProcessor, 
            IDataGlobal dataGlobal, 
            IGlobal global, 
            IWaitCursor waitCursor, 
            IToolTipChange toolTip, 
            ILookupCache lookupCache, 
            ICommandController commandController, 
            Label headerText)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache)
        {
            this.InitializeComponent();
            this._commandController = commandController;
            this._Action = CommandAction.None;
            this._headerTxt = headerText;
            this._buttonStatus = new CommandFormStatus();
            // Runs after InitializeComponent, so it replaces the "Commands" caption set there with
            // the controller's title.
            this.Text = this._commandController.Title;
        }

        /// <summary>
        /// Same as the previous constructor, except the caller can supply a CommandFormStatus that
        /// enables or disables individual keys.
        /// </summary>
        public CommandPopUpForm(
            IDomainProcessor domainProcessor, 
            IDataGlobal dataGlobal, 
            IGlobal global, 
            IWaitCursor waitCursor, 
            IToolTipChange toolTip, 
            ILookupCache lookupCache, 
            ICommandController commandController, 
            Label headerText, 
            CommandFormStatus status)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache)
        {
            this.InitializeComponent();
            this._commandController = commandController;
            this._Action = CommandAction.None;
            this._headerTxt = headerText;
            // A null status falls back to a new default CommandFormStatus, so later GetStatus
            // calls always have an object.
            this._buttonStatus = status ?? new CommandFormStatus();
            this.Text = this._commandController.Title;
        }

        /// <summary>
        /// Disposes the components container only when disposing is true and the container exists,
        /// then always defers to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the keys out like a calculator: 7 8 9 on top, then 4 5 6, then 1 2 3, then 0 (.)
        /// (-), with F2 to F6 in a bottom row. Tab order follows the rows. No click handlers are
        /// attached here, and every caption is a placeholder that OnLoad overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnF6 = new BaseButton();
            this._btnF5 = new BaseButton();
            this._btnF4 = new BaseButton();
            this._btnF3 = new BaseButton();
            this._btnF2 = new BaseButton();
            this._btn3 = new BaseButton();
            this._btnDash = new BaseButton();
            this._btn6 = new BaseButton();
            this._btn9 = new BaseButton();
            this._btn2 = new BaseButton();
            this._btnDot = new BaseButton();
            this._btn5 = new BaseButton();
            this._btn8 = new BaseButton();
            this._btn0 = new BaseButton();
            this._btn1 = new BaseButton();
            this._btn4 = new BaseButton();
            this._btn7 = new BaseButton();
            this.SuspendLayout();

            // _btnF6
            this._btnF6.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnF6.Location = new Point(258, 173);
            this._btnF6.Name = "_btnF6";
            this._btnF6.Size = new Size(58, 48);
            this._btnF6.TabIndex = 16;
            this._btnF6.Text = "F6";

            // _btnF5
            this._btnF5.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnF5.Location = new Point(194, 173);
            this._btnF5.Name = "_btnF5";
            this._btnF5.Size = new Size(58, 48);
            this._btnF5.TabIndex = 15;
            this._btnF5.Text = "F5";

            // _btnF4
            this._btnF4.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnF4.Location = new Point(132, 173);
            this._btnF4.Name = "_btnF4";
            this._btnF4.Size = new Size(58, 48);
            this._btnF4.TabIndex = 14;
            this._btnF4.Text = "F4";

            // _btnF3
            this._btnF3.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnF3.Location = new Point(68, 173);
            this._btnF3.Name = "_btnF3";
            this._btnF3.Size = new Size(58, 48);
            this._btnF3.TabIndex = 13;
            this._btnF3.Text = "F3";

            // _btnF2
            this._btnF2.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnF2.Location = new Point(6, 173);
            this._btnF2.Name = "_btnF2";
            this._btnF2.Size = new Size(58, 48);
            this._btnF2.TabIndex = 12;
            this._btnF2.Text = "F2";

            // _btn3
            this._btn3.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn3.Location = new Point(214, 88);
            this._btn3.Name = "_btn3";
            this._btn3.Size = new Size(101, 38);
            this._btn3.TabIndex = 8;
            this._btn3.Tag = string.Empty;
            this._btn3.Text = "3";

            // _btnDash
            this._btnDash.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnDash.Location = new Point(214, 131);
            this._btnDash.Name = "_btnDash";
            this._btnDash.Size = new Size(101, 38);
            this._btnDash.TabIndex = 11;
            this._btnDash.Text = "(-)";

            // _btn6
            this._btn6.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn6.Location = new Point(214, 45);
            this._btn6.Name = "_btn6";
            this._btn6.Size = new Size(101, 38);
            this._btn6.TabIndex = 5;
            this._btn6.Text = "6";

            // _btn9
            this._btn9.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn9.Location = new Point(214, 2);
            this._btn9.Name = "_btn9";
            this._btn9.Size = new Size(101, 38);
            this._btn9.TabIndex = 2;
            this._btn9.Text = "9";

            // _btn2
            this._btn2.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn2.Location = new Point(109, 88);
            this._btn2.Name = "_btn2";
            this._btn2.Size = new Size(101, 38);
            this._btn2.TabIndex = 7;
            this._btn2.Text = "2";

            // _btnDot
            this._btnDot.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnDot.Location = new Point(109, 131);
            this._btnDot.Name = "_btnDot";
            this._btnDot.Size = new Size(101, 38);
            this._btnDot.TabIndex = 10;
            this._btnDot.Text = "(.)";

            // _btn5
            this._btn5.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn5.Location = new Point(109, 45);
            this._btn5.Name = "_btn5";
            this._btn5.Size = new Size(101, 38);
            this._btn5.TabIndex = 4;
            this._btn5.Text = "5";

            // _btn8
            this._btn8.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn8.Location = new Point(108, 2);
            this._btn8.Name = "_btn8";
            this._btn8.Size = new Size(101, 38);
            this._btn8.TabIndex = 1;
            this._btn8.Text = "8";

            // _btn0
            this._btn0.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn0.Location = new Point(6, 131);
            this._btn0.Name = "_btn0";
            this._btn0.Size = new Size(99, 38);
            this._btn0.TabIndex = 9;
            this._btn0.Text = "0";

            // _btn1
            this._btn1.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn1.Location = new Point(6, 88);
            this._btn1.Name = "_btn1";
            this._btn1.Size = new Size(99, 38);
            this._btn1.TabIndex = 6;
            this._btn1.Text = "1";

            // _btn4
            this._btn4.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn4.Location = new Point(6, 45);
            this._btn4.Name = "_btn4";
            this._btn4.Size = new Size(99, 38);
            this._btn4.TabIndex = 3;
            this._btn4.Text = "4";

            // _btn7
            this._btn7.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btn7.Location = new Point(6, 2);
            this._btn7.Name = "_btn7";
            this._btn7.Size = new Size(99, 38);
            this._btn7.TabIndex = 0;
            this._btn7.Text = "7";

            // CommandPopUpForm
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(320, 225);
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

        /// <summary>
        /// Returns true whether or not the button was enabled, so the key is always reported as
        /// handled.
        /// </summary>
        private bool Activate(Button b, CommandAction a)
        {
            // A disabled button leaves _Action and DialogResult unchanged and the form stays open.
            if (b.Enabled)
            {
                // _Action and DialogResult are set before Close, so the caller sees both once
                // ShowDialog returns.
                this._Action = a;
                this.DialogResult = DialogResult.OK;
                // Logs the chosen action at debug level before closing.
                Log.Debug(string.Format("CommandForm selection = {0}", a));
                this.Close();
            }

            return true;
        }

        /// <summary>
        /// Lets an F key show the key six higher when its own text is null, which needs an array
        /// longer than 7.
        /// </summary>
        private void ConfigButton(Button b, int buttonIndex, string[] functionText, EventHandler onClick)
        {
            // With an array that reaches index buttonIndex + 6, F2 to F6 look up indexes 8 to 12;
            // a shorter array keeps the key's own text.
            if (functionText.Length > buttonIndex + 6 && functionText[buttonIndex] == null && functionText[buttonIndex + 6] != null)
            {
                // Example: buttonIndex 2, a 13-entry array with [2] null and [8] "Print" gives the
                // caption "Print\r\nF8". The status lookup then uses "F8" rather than "F2".
                this.ConfigButton(b, functionText[buttonIndex + 6], string.Format("F{0}", buttonIndex + 6), onClick);
                // Recorded so the click handler fires the higher key instead of this one.
                this._useAlternateFkey[buttonIndex] = true;
                return;
            }

            // The array needs at least buttonIndex + 1 entries for this read. A null or empty
            // entry here leaves the button disabled through the other overload.
            this.ConfigButton(b, functionText[buttonIndex], string.Format("F{0}", buttonIndex), onClick);
            // Cleared explicitly so the button answers its own key whenever the higher key's text
            // was not used.
            this._useAlternateFkey[buttonIndex] = false;
        }

        private void ConfigButton(Button b, string txt, string shortcut, EventHandler onClick)
        {
            // Null or empty text leaves the button disabled and blank, and no click handler is
            // attached.
            if (string.IsNullOrEmpty(txt))
            {
                b.Enabled = false;
                b.Text = null;
                return;
            }

            b.MakeMultiLine();

            // Dot and dash keys are shown in brackets under the label, others plainly, e.g.
            // "Save\r\nF2" versus "Minus\r\n(-)".
            bool brkFmt = shortcut.Trim() == "." || shortcut.Trim() == "-";

            b.Text = string.Format(brkFmt ? "{0}\r\n({1})" : "{0}\r\n{1}", txt, shortcut);
            if (onClick != null)
            {
                // Handlers are added, never removed, so configuring a button twice makes one click
                // fire twice.
                b.Click += onClick;
            }

            if (this._buttonStatus != null)
            {
                // The status lookup can disable a button that has text; the key is the shortcut
                // string, such as "F2" or ".".
                var status = this._buttonStatus.GetStatus(shortcut);
                // This assignment overrides Enabled in both directions, so the status alone
                // decides whether a button with text can be pressed.
                b.Enabled = status;
            }
        }

        /// <summary>
        /// Each click handler goes through the same method as the matching key, so a click and a
        /// key press share the status check and Activate.
        /// </summary>
        private void OnBtn0Click(object sender, EventArgs e)
        {
            this.OnD0();
        }

        private void OnBtn1Click(object sender, EventArgs e)
        {
            this.OnD1();
        }

        private void OnBtn2Click(object sender, EventArgs e)
        {
            this.OnD2();
        }

        private void OnBtn3Click(object sender, EventArgs e)
        {
            this.OnD3();
        }

        private void OnBtn4Click(object sender, EventArgs e)
        {
            this.OnD4();
        }

        private void OnBtn5Click(object sender, EventArgs e)
        {
            this.OnD5();
        }

        private void OnBtn6Click(object sender, EventArgs e)
        {
            this.OnD6();
        }

        private void OnBtn7Click(object sender, EventArgs e)
        {
            this.OnD7();
        }

        private void OnBtn8Click(object sender, EventArgs e)
        {
            this.OnD8();
        }

        private void OnBtn9Click(object sender, EventArgs e)
        {
            this.OnD9();
        }

        private void OnBtnDashClick(object sender, EventArgs e)
        {
            this.OnSubtract();
        }

        private void OnBtnDotClick(object sender, EventArgs e)
        {
            this.OnDecimal();
        }

        /// <summary>
        /// When the flag is set F2 acts as F8, and F3 to F6 likewise act as F9 to F12.
        /// </summary>
        private void OnBtnF2Click(object sender, EventArgs e)
        {
            // The flag set in ConfigButton decides whether this button fires F8 or F2. The same
            // pattern maps F3 to F9, F4 to F10, F5 to F11 and F6 to F12.
            if (this._useAlternateFkey[2])
            {
                this.OnF8();
                return;
            }

            this.OnF2();
        }

        private void OnBtnF3Click(object sender, EventArgs e)
        {
            if (this._useAlternateFkey[3])
            {
                this.OnF9();
                return;
            }

            this.OnF3();
        }

        private void OnBtnF4Click(object sender, EventArgs e)
        {
            if (this._useAlternateFkey[4])
            {
                this.OnF10();
                return;
            }

            this.OnF4();
        }

        private void OnBtnF5Click(object sender, EventArgs e)
        {
            if (this._useAlternateFkey[5])
            {
                this.OnF11();
                return;
            }

            this.OnF5();
        }

        private void OnBtnF6Click(object sender, EventArgs e)
        {
            if (this._useAlternateFkey[6])
            {
                this.OnF12();
                return;
            }

            this.OnF6();
        }

        protected override bool OnD0()
        {
            // The status is checked here as well as through Enabled, because keyboard input
            // reaches this without a click.
            if (this._buttonStatus.GetStatus("0"))
            {
                // Activate adds a second check on _btn0.Enabled. A digit whose status is true but
                // whose caption text was empty still does nothing, because ConfigButton disabled
                // it.
                this.Activate(this._btn0, CommandAction.B0);
            }

            // True is returned even when nothing happens, so the key always counts as handled.
            return true;
        }

        protected override bool OnD1()
        {
            if (this._buttonStatus.GetStatus("1"))
            {
                this.Activate(this._btn1, CommandAction.B1);
            }

            return true;
        }

        protected override bool OnD2()
        {
            if (this._buttonStatus.GetStatus("2"))
            {
                this.Activate(this._btn2, CommandAction.B2);
            }

            return true;
        }

        protected override bool OnD3()
        {
            if (this._buttonStatus.GetStatus("3"))
            {
                this.Activate(this._btn3, CommandAction.B3);
            }

            return true;
        }

        protected override bool OnD4()
        {
            if (this._buttonStatus.GetStatus("4"))
            {
                this.Activate(this._btn4, CommandAction.B4);
            }

            return true;
        }

        protected override bool OnD5()
        {
            if (this._buttonStatus.GetStatus("5"))
            {
                this.Activate(this._btn5, CommandAction.B5);
            }

            return true;
        }

        protected override bool OnD6()
        {
            if (this._buttonStatus.GetStatus("6"))
            {
                this.Activate(this._btn6, CommandAction.B6);
            }

            return true;
        }

        protected override bool OnD7()
        {
            if (this._buttonStatus.GetStatus("7"))
            {
                this.Activate(this._btn7, CommandAction.B7);
            }

            return true;
        }

        protected override bool OnD8()
        {
            if (this._buttonStatus.GetStatus("8"))
            {
                this.Activate(this._btn8, CommandAction.B8);
            }

            return true;
        }

        protected override bool OnD9()
        {
            if (this._buttonStatus.GetStatus("9"))
            {
                this.Activate(this._btn9, CommandAction.B9);
            }

            return true;
        }

        protected override bool OnDecimal()
        {
            if (this._buttonStatus.GetStatus("."))
            {
                this.Activate(this._btnDot, CommandAction.Bdot);
            }

            return true;
        }

        /// <summary>
        /// F10 to F12 reuse the F4 to F6 buttons, so those buttons' Enabled state and alternate
        /// flag gate the higher keys.
        /// </summary>
        protected override bool OnF10()
        {
            // When F4 is not acting as F10, the F10 key returns true without doing anything. When
            // it is, Activate only acts if the F4 button is enabled.
            return !this._useAlternateFkey[4] || this.Activate(this._btnF4, CommandAction.F10);
        }

        protected override bool OnF11()
        {
            return !this._useAlternateFkey[5] || this.Activate(this._btnF5, CommandAction.F11);
        }

        protected override bool OnF12()
        {
            return !this._useAlternateFkey[6] || this.Activate(this._btnF6, CommandAction.F12);
        }

        protected override bool OnF2()
        {
            // When F2's button stands for F8, the F2 key returns true and does nothing. Otherwise
            // Activate runs, gated only by the button's Enabled state, which ConfigButton set from
            // the "F2" status.
            return this._useAlternateFkey[2] || this.Activate(this._btnF2, CommandAction.F2);
        }

        protected override bool OnF3()
        {
            return this._useAlternateFkey[3] || this.Activate(this._btnF3, CommandAction.F3);
        }

        protected override bool OnF4()
        {
            return this._useAlternateFkey[4] || this.Activate(this._btnF4, CommandAction.F4);
        }

        protected override bool OnF5()
        {
            return this._useAlternateFkey[5] || this.Activate(this._btnF5, CommandAction.F5);
        }

        protected override bool OnF6()
        {
            return this._useAlternateFkey[6] || this.Activate(this._btnF6, CommandAction.F6);
        }

        protected override bool OnF8()
        {
            // Mirror of OnF2: F8 acts only when the F2 button was configured as F8, and otherwise
            // returns true without doing anything.
            return !this._useAlternateFkey[2] || this.Activate(this._btnF2, CommandAction.F8);
        }

        protected override bool OnF9()
        {
            // F9 is handled by the F3 button, and only when that button was configured for F9.
            return !this._useAlternateFkey[3] || this.Activate(this._btnF3, CommandAction.F9);
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // The base load runs first, before the window state, header text and buttons are set.
            base.OnLoad(sender, e);
            // Forces Normal state after the base load runs.
            this.WindowState = FormWindowState.Normal;

            if (this._headerTxt != null)
            {
                // Title is read again here, so a title that changed since construction appears in
                // the header label but not in the form caption.
                this._headerTxt.Text = this._commandController.Title;
            }

            // Runs on all buttons before configuration; ConfigButton also does it for buttons that
            // get text.
            this.Controls.OfType<Button>().ForEach(i => i.MakeMultiLine());

            // NumericText must have at least 12 entries: digits 0 to 9, then dot at 10 and dash at
            // 11.
            var numTxt = this._commandController.NumericText;
            // Each digit key passes its own character as the shortcut, so the status lookup and
            // the caption both use "0" to "9".
            this.ConfigButton(this._btn0, numTxt[0], "0", this.OnBtn0Click);
            this.ConfigButton(this._btn1, numTxt[1], "1", this.OnBtn1Click);
            this.ConfigButton(this._btn2, numTxt[2], "2", this.OnBtn2Click);
            this.ConfigButton(this._btn3, numTxt[3], "3", this.OnBtn3Click);
            this.ConfigButton(this._btn4, numTxt[4], "4", this.OnBtn4Click);
            this.ConfigButton(this._btn5, numTxt[5], "5", this.OnBtn5Click);
            this.ConfigButton(this._btn6, numTxt[6], "6", this.OnBtn6Click);
            this.ConfigButton(this._btn7, numTxt[7], "7", this.OnBtn7Click);
            this.ConfigButton(this._btn8, numTxt[8], "8", this.OnBtn8Click);
            this.ConfigButton(this._btn9, numTxt[9], "9", this.OnBtn9Click);
            // The "." and "-" shortcuts are the two that get brackets in the caption. Their status
            // keys match the ones OnDecimal and OnSubtract look up.
            this.ConfigButton(this._btnDot, numTxt[10], ".", this.OnBtnDotClick);
            this.ConfigButton(this._btnDash, numTxt[11], "-", this.OnBtnDashClick);

            // FunctionText is indexed by key number, so index 0 and 1 are never read for the pad's
            // own keys.
            var functionText = this._commandController.FunctionText;
            // FunctionText needs at least 7 entries. To reach the higher keys F8 to F12 it needs
            // 13, and the F2 to F6 buttons can only stand in for those when it has that many.
            this.ConfigButton(this._btnF2, 2, functionText, this.OnBtnF2Click);
            this.ConfigButton(this._btnF3, 3, functionText, this.OnBtnF3Click);
            this.ConfigButton(this._btnF4, 4, functionText, this.OnBtnF4Click);
            this.ConfigButton(this._btnF5, 5, functionText, this.OnBtnF5Click);
            // The alternate flags are final after this line. The F-key methods read them on every
            // click or key press.
            this.ConfigButton(this._btnF6, 6, functionText, this.OnBtnF6Click);
        }

        /// <summary>
        /// Numeric keypad keys follow the same path as the top-row digits.
        /// </summary>
        protected override bool OnNumPad0()
        {
            // Returns whatever OnD0 returns, which is always true.
            return this.OnD0();
        }

        protected override bool OnNumPad1()
        {
            return this.OnD1();
        }

        protected override bool OnNumPad2()
        {
            return this.OnD2();
        }

        protected override bool OnNumPad3()
        {
            return this.OnD3();
        }

        protected override bool OnNumPad4()
        {
            return this.OnD4();
        }

        protected override bool OnNumPad5()
        {
            return this.OnD5();
        }

        protected override bool OnNumPad6()
        {
            return this.OnD6();
        }

        protected override bool OnNumPad7()
        {
            return this.OnD7();
        }

        protected override bool OnNumPad8()
        {
            return this.OnD8();
        }

        protected override bool OnNumPad9()
        {
            return this.OnD9();
        }

        protected override bool OnSubtract()
        {
            // Uses "-" as the status key, the same string ConfigButton used when it set the dash
            // button's Enabled state.
            if (this._buttonStatus.GetStatus("-"))
            {
                // Bdash is stored only if the dash button is also enabled.
                this.Activate(this._btnDash, CommandAction.Bdash);
            }

            // True is returned whether or not a command was chosen.
            return true;
        }
    }
}
