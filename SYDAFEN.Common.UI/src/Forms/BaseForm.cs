/*
 * BaseForm is a Windows Forms base form that takes injected services, runs a load sequence,
 * switches its edit controls in and out of read-only mode, and routes keys to overridable hooks.
 * ProcessCmdKey maps each key, or key with modifiers, to a virtual hook; a hook returns true to
 * claim the key, and otherwise the key goes on to base processing. Control lists are gathered
 * lazily by walking the control tree and cached in _Controls and _EditControls, which AllowFocus
 * and ReadOnly then use. PreOnLoad and PostOnLoad are meant to bracket loading work, turning focus
 * and the wait cursor off and back on. Show<TForm> resolves a form from the Injector and shows it
 * modally, moving the call onto the UI thread when needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using Theme = SYDAFEN.Common.Processor.View.Core.Theme;

namespace SYDAFEN.Common.UI.Forms {

    public class BaseForm : Form, IHandleEscapeKey, IReadOnly, IDisposable {

        #region Fields

        /// <summary>
        /// Services set by the injecting constructor. The parameterless constructor leaves them
        /// null, so members that use them (PreOnLoad, PostOnLoad, OnLostFocus) need the injecting
        /// constructor.
        /// </summary>
        protected readonly IDataGlobal _DataGlobal;
        protected readonly IDomainProcessor _DomainProcessor;
        protected readonly ILookupCache _LookupCache;
        protected readonly IGlobal _Global;
        protected readonly IToolTipChange _ToolTip;
        protected readonly IWaitCursor _WaitCursor;
        /// <summary>
        /// Cache of edit controls, filled by GetEditControlsFromContainer and sorted by TabIndex in
        /// EditControls; it is rebuilt whenever it is null or empty.
        /// </summary>
        protected List<Control> _EditControls;
        private bool _readOnly;
        /// <summary>
        /// Flat list of every descendant control, built on the first GetAllControls call and not
        /// cleared here, so controls added afterwards are not in it.
        /// </summary>
        protected List<Control> _Controls;
        private bool _allowFocus;

        #endregion

        #region Constructor

        /// <summary>
        /// This constructor does not hook Load, so OnLoad and the event wiring it does never run
        /// for a form built this way.
        /// </summary>
        protected BaseForm() {
        }

        /// <summary>
        /// Logs the form name, then leaves the actual release to base.Dispose.
        /// </summary>
        public void Dispose() {
            Log.Debug($"Disposing form {Name}");
            base.Dispose();
        }

        protected override void OnClosed(EventArgs e) {
            Log.Debug($"Closed form {Name}");
            base.OnClosed(e);
        }

        /// <summary>
        /// Hooking Load here is what makes OnLoad run; a subclass overriding OnLoad(object,
        /// EventArgs) must call base to keep KeyPreview and the other handlers.
        /// </summary>
        protected BaseForm(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache) {
            _DomainProcessor = domainProcessor;
            _DataGlobal = dataGlobal;
            _Global = global;
            _WaitCursor = waitCursor;
            _ToolTip = toolTip;
            _LookupCache = lookupCache;

            Load += OnLoad;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Call after the loading work. It turns focus back on for every IAllowFocus control, and
        /// BeginInvoke queues the cursor reset so it runs after messages already waiting on the UI
        /// thread.
        /// </summary>
        protected virtual void PostOnLoad() {
            AllowFocus = true;
            BeginInvoke((Action)(() => _WaitCursor.Default()));
        }

        /// <summary>
        /// Pair with PostOnLoad: focus is turned off for every IAllowFocus control first, then the
        /// wait cursor is shown.
        /// </summary>
        protected virtual void PreOnLoad() {
            AllowFocus = false;
            _WaitCursor.Wait();
        }

        #endregion

        #region Properies

        /// <summary>
        /// The setter pushes the value to every IAllowFocus control at any depth, not just to
        /// direct children, because GetAllControls walks the whole tree.
        /// </summary>
        public virtual bool AllowFocus {
            get { return _allowFocus; }
            set {
                _allowFocus = value;
                GetAllControls().OfType<IAllowFocus>().ForEach(ctrl => ctrl.AllowFocus = value);
            }
        }

        /// <summary>
        /// Depth-first walk that adds a container's children before recursing into each of them.
        /// For a form holding a panel with two text boxes the list is panel, textBox1, textBox2.
        /// </summary>
        private void GetControlsFromContainer(Control controlContainer) {
            var controlsOnControlContainer = controlContainer.Controls.Cast<Control>().ToList();

            if (_Controls == null) {
                _Controls = new List<Control>();
            }

            _Controls.AddRange(controlsOnControlContainer);

            controlsOnControlContainer.ForEach(GetControlsFromContainer);
        }

        /// <summary>
        /// The null check means the walk happens once; a form with no controls still ends up with
        /// an empty list that counts as built.
        /// </summary>
        public IEnumerable<Control> GetAllControls() {
            if (_Controls == null) {
                GetControlsFromContainer(this);
            }

            return _Controls;
        }

        public virtual IViewManager ViewManager { get; set; }

        /// <summary>
        /// Looks only at direct children; because of the is checks, subclasses of these types (such
        /// as BaseTextBox) match too.
        /// </summary>
        private static List<Control> GetEditControls(Control control) {
            return control.Controls.Cast<Control>().Where(ctrl => ctrl is TextBox ||
                                    ctrl is Button || ctrl is CheckBox ||
                                    ctrl is ComboBox ||
                                    ctrl is IMetadataGridView ||
                                    ctrl is DateTimePicker || ctrl is ListBox || ctrl is ImageButton).ToList();
        }

        /// <summary>
        /// Recurses only into children that are not themselves edit controls, so controls nested
        /// inside a matched one, such as a grid's own editing controls, are not collected. For a
        /// Panel holding a TextBox and a GroupBox with a Button, the TextBox and the Button are
        /// collected, the Panel and GroupBox are not.
        /// </summary>
        protected virtual void GetEditControlsFromContainer(Control controlContainer) {
            var editControlsOnControlContainer = GetEditControls(controlContainer);

            if (_EditControls == null) {
                _EditControls = new List<Control>();
            }

            _EditControls.AddRange(editControlsOnControlContainer);

            controlContainer.Controls.Cast<Control>().Except(editControlsOnControlContainer).ForEach(GetEditControlsFromContainer);
        }

        protected void GetEditControls() {
            GetEditControlsFromContainer(this);
        }

        /// <summary>
        /// Built and sorted when null or empty, so a form with no edit controls is rescanned on
        /// every access. TabIndex is relative to each parent, so controls in different containers
        /// interleave by their own values: a form text box with TabIndex 2 and a panel button with
        /// TabIndex 0 come out button first. OrderBy is stable, so ties keep discovery order.
        /// </summary>
        public IEnumerable<Control> EditControls {
            get {
                if (_EditControls == null || !_EditControls.Any()) {
                    GetEditControls();

                    _EditControls = _EditControls != null
                        ? _EditControls.OrderBy(ec => ec.TabIndex).ToList()
                        : new List<Control>();
                }

                return _EditControls;
            }
        }

        /// <summary>
        /// Override to change the colour given to the form's BackColor when read-only mode is
        /// entered.
        /// </summary>
        protected virtual Color ReadOnlyBackColor {
            get { return Theme.ReadOnlyBackColor; }
        }

        /// <summary>
        /// BaseTextBox and IMetadataGridView controls are switched to ReadOnly. Every other edit
        /// control except a Label is disabled. Leaving read-only mode reverses this.
        /// </summary>
        private void SetControlsReadOnly(bool readOnly) {
            if (readOnly)
                BackColor = ReadOnlyBackColor;

            // BaseTextBox and IMetadataGridView keep their Enabled state and only toggle ReadOnly;
            // the early returns stop them also being disabled below.
            EditControls.ForEach(ctrl => {
                var textBox = ctrl as BaseTextBox;
                if (textBox != null) {
                    textBox.ReadOnly = readOnly;
                    return;
                }

                var comboGrid = ctrl as IMetadataGridView;
                if (comboGrid != null) {
                    comboGrid.ReadOnly = readOnly;
                    return;
                }

                if (ctrl as Label == null)
                    ctrl.Enabled = !readOnly;
            });

            // Moves focus to the form itself, away from the controls just switched.
            Focus();
        }

        /// <summary>
        /// Controls are switched only when the value changes, so setting the same value again does
        /// nothing. A new form starts with false, so setting false first does not touch the
        /// controls.
        /// </summary>
        public virtual bool ReadOnly {
            get { return _readOnly; }
            set {
                if (_readOnly != value) {
                    SetControlsReadOnly(value);
                }
                _readOnly = value;
            }
        }

        #endregion

        #region Methods

        protected virtual DialogResult EscKeyDialogResult {
            get { return DialogResult.OK; }
        }

        /// <summary>
        /// IHandleEscapeKey entry point; it defers to OnEsc, which by default closes the form and
        /// reports the key as handled.
        /// </summary>
        public virtual bool HandleEscapeKey() {
            return OnEsc();
        }

        public virtual bool OnCommandKey(Keys keys) {
            return false;
        }

        protected virtual bool CloseOnEscapeKey() {
            return true;
        }

        /// <summary>
        /// An empty parameter array goes through the parameterless Resolve. ShowDialog is modal, so
        /// this returns only after the dialog closes, and the caller can read results from the
        /// returned form.
        /// </summary>
        protected BaseForm DisplayDialog(Type type, params InjectorParameter[] parameters) {
            var baseForm = parameters == null || !parameters.Any()
                ? (BaseForm)Injector.Resolve(type)
                : (BaseForm)Injector.Resolve(type, parameters);

            baseForm.ShowDialog();

            return baseForm;
        }

        /// <summary>
        /// Control.Invoke runs the hook directly on the UI thread, and from another thread blocks
        /// until the UI thread has run it; the boxed bool it returns is unboxed here.
        /// </summary>
        protected bool InvokeKeyPress(Func<bool> fnd) {
            return (bool)Invoke(fnd);
        }

        #region Key Handler Methods

        protected virtual bool OnAlt() {
            return false;
        }

        protected virtual bool OnBackSpace() {
            return false;
        }

        /// <summary>
        /// Hooked to Closed in OnLoad. This overload is separate from the OnClosed(EventArgs)
        /// override above, which logs and then raises the event that calls this one.
        /// </summary>
        protected virtual void OnClosed(object sender, EventArgs e) {
        }

        /// <summary>
        /// Hooked to Closing in OnLoad; setting e.Cancel to true keeps the form open.
        /// </summary>
        protected virtual void OnClosing(object sender, CancelEventArgs e) {
        }

        protected virtual bool OnCtrl() {
            return false;
        }

        protected virtual bool OnCtrlA() {
            return false;
        }

        protected virtual bool OnCtrlG() {
            return false;
        }

        public virtual bool OnCtrlS() {
            return false;
        }

        public virtual bool OnCtrlZ() {
            return false;
        }

        protected virtual bool OnD0() {
            return false;
        }

        protected virtual bool OnD1() {
            return false;
        }

        protected virtual bool OnD2() {
            return false;
        }

        protected virtual bool OnD3() {
            return false;
        }

        protected virtual bool OnD4() {
            return false;
        }

        protected virtual bool OnD5() {
            return false;
        }

        protected virtual bool OnD6() {
            return false;
        }

        protected virtual bool OnD7() {
            return false;
        }

        protected virtual bool OnD8() {
            return false;
        }

        protected virtual bool OnD9() {
            return false;
        }

        protected virtual bool OnDecimal() {
            return false;
        }

        protected virtual bool OnDownArrow() {
            return false;
        }

        protected virtual bool OnEnterKey() {
            return false;
        }

        /// <summary>
        /// Closes and returns true, so ProcessCmdKey stops there. Override and return false to let
        /// Escape continue to base.ProcessCmdKey.
        /// </summary>
        protected virtual bool OnEsc() {
            Close();
            return true;
        }

        protected virtual bool OnF1() {
            return false;
        }

        /// <summary>
        /// Unlike most hooks, this one returns true by default, so F10 is claimed and does not
        /// reach base processing unless a subclass returns false.
        /// </summary>
        protected virtual bool OnF10() {
            return true;
        }

        protected virtual bool OnF11() {
            return false;
        }

        protected virtual bool OnF12() {
            return false;
        }

        protected virtual bool OnF2() {
            return false;
        }

        protected virtual bool OnF3() {
            return false;
        }

        protected virtual bool OnAltF4() {
            return false;
        }

        protected virtual bool OnF4() {
            return false;
        }

        protected virtual bool OnAltF5() {
            return false;
        }

        protected virtual bool OnF5() {
            return false;
        }

        protected virtual bool OnAltF6() {
            return false;
        }

        protected virtual bool OnCtrlF1() {
            return false;
        }

        protected virtual bool OnCtrlF2() {
            return false;
        }

        protected virtual bool OnCtrlF3() {
            return false;
        }

        protected virtual bool OnCtrlF4() {
            return false;
        }
        protected virtual bool OnCtrlF5() {
            return false;
        }

        protected virtual bool OnCtrlF6() {
            return false;
        }

        protected virtual bool OnF6() {
            return false;
        }

        protected virtual bool OnF7() {
            return false;
        }

        protected virtual bool OnF8() {
            return false;
        }

        protected virtual bool OnF9() {
            return false;
        }

        /// <summary>
        /// Selects the direct child with the lowest TabIndex; children of nested containers are not
        /// considered, and a form with no controls is left as it is.
        /// </summary>
        protected virtual void OnGotFocus(object sender, EventArgs args) {
            var ctrl = Controls.Cast<Control>().OrderBy(control => control.TabIndex).FirstOrDefault();

            if (ctrl != null) {
                ctrl.Select();
            }
        }

        protected virtual bool OnLeft() {
            return false;
        }

        /// <summary>
        /// KeyPreview makes the form see key events before the focused control. The handlers are
        /// subscribed here, when Load is raised, rather than in the constructor.
        /// </summary>
        protected virtual void OnLoad(object sender, EventArgs e) {
            KeyPreview = true;

            Closed += OnClosed;
            Closing += OnClosing;

            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
            Paint += OnPaint;
            KeyUp += OnKeyUp;

            Log.Debug($"Loading form {Name}");
        }

        public virtual bool Save() {
            return false;
        }

        /// <summary>
        /// Clears the tooltip through the injected IToolTipChange, so the constructor without
        /// services would fail here.
        /// </summary>
        protected virtual void OnLostFocus(object sender, EventArgs args) {
            _ToolTip.Clear();
        }

        protected virtual bool OnNumPad0() {
            return false;
        }

        protected virtual bool OnNumPad1() {
            return false;
        }

        protected virtual bool OnNumPad2() {
            return false;
        }

        protected virtual bool OnNumPad3() {
            return false;
        }

        protected virtual bool OnNumPad4() {
            return false;
        }

        protected virtual bool OnNumPad5() {
            return false;
        }

        protected virtual bool OnNumPad6() {
            return false;
        }

        protected virtual bool OnNumPad7() {
            return false;
        }

        protected virtual bool OnNumPad8() {
            return false;
        }

        protected virtual bool OnNumPad9() {
            return false;
        }

        protected virtual void OnPaint(object sender, PaintEventArgs e) {
        }

        protected virtual bool OnRight() {
            return false;
        }

        protected virtual bool OnSpace() {
            return false;
        }

        protected virtual bool OnSubtract() {
            return false;
        }

        protected virtual void OnUndo() {
        }

        protected virtual bool OnUp() {
            return false;
        }

        /// <summary>
        /// From the mobile copy (SYDAFEN.Common.UI.CF): Up and Down that OnUp/OnDownArrow leave go to the focused handheld grid,
        /// which does not move on its own; desktop grids (System.Windows.Forms.DataGridView) move themselves and
        /// are left alone. Handheld forms override these. True when a handheld grid got the key.
        /// </summary>
        protected virtual bool OnArrowUp() {
            var grid = FocusedHandheldGrid();
            grid?.OnArrowUp();
            // Returning true only when a handheld grid took the key lets ProcessCmdKey pass the
            // key on to base processing when no such grid has focus.
            return grid != null;
        }

        protected virtual bool OnArrowDown() {
            var grid = FocusedHandheldGrid();
            grid?.OnArrowDown();
            return grid != null;
        }

        /// <summary>From the mobile copy (SYDAFEN.Common.UI.CF): Tab and back-tab go to the focused handheld grid first.</summary>
        protected virtual bool OnTab() {
            var grid = FocusedHandheldGrid();
            grid?.OnTab();
            return grid != null;
        }

        protected virtual bool OnBackTab() {
            var grid = FocusedHandheldGrid();
            grid?.OnBackTab();
            return grid != null;
        }

        /// <summary>
        /// Walks up from the focused control through its parents until it reaches an IDataGridView;
        /// for a text box editing a cell inside a handheld grid it returns that grid. It gives null
        /// when no such parent exists or when the match is a Windows Forms DataGridView.
        /// </summary>
        private IDataGridView FocusedHandheldGrid() {
            var control = Extensions.ControlExtension.FindFocusedControl(this);
            while (control != null && !(control is IDataGridView)) {
                control = control.Parent;
            }
            return control is System.Windows.Forms.DataGridView ? null : (IDataGridView)control;
        }

        /// <summary>
        /// Off the UI thread, DisplayDialog is marshalled with Invoke, which blocks the caller
        /// until the dialog closes. Passing null in that branch sends DisplayDialog down its
        /// parameterless Resolve path.
        /// </summary>
        protected virtual TForm Show<TForm>(params InjectorParameter[] parameters) where TForm : BaseForm {
            return !InvokeRequired
                ? parameters != null && parameters.Any() ? (TForm)DisplayDialog(typeof(TForm), parameters) : (TForm)DisplayDialog(typeof(TForm))
                : parameters != null && parameters.Any() ? (TForm)Invoke(new Func<Type, InjectorParameter[], BaseForm>(DisplayDialog), typeof(TForm), parameters) :  (TForm)Invoke(new Func<Type, InjectorParameter[], BaseForm>(DisplayDialog), typeof(TForm), null);
        }

        /// <summary>
        /// Shaped as a Validating handler; it writes the first binding's value back to the data
        /// source. The sender must be a Control with at least one data binding, or the index
        /// throws.
        /// </summary>
        protected static void WriteToBinding(object sender, CancelEventArgs e) {
            ((Control)sender).DataBindings[0].WriteValue();
        }

        #endregion

        /// <summary>
        /// Hooked to KeyUp in OnLoad and public, so subclasses override it to react after a key is
        /// released.
        /// </summary>
        public virtual void OnKeyUp(object sender, KeyEventArgs e) {
        }
        #endregion
        #region Overridden Methods

        /// <summary>
        /// keyData holds the key code together with its modifiers, so the cases in the first switch
        /// match only the bare key, apart from Shift+Tab, which has its own case. The second switch
        /// runs only when the first did not claim the key, and covers Ctrl and Alt combinations and
        /// the function keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            var handled = false;
            switch (keyData) {
                case Keys.Return:
                    handled = InvokeKeyPress(OnEnterKey);
                    break;

                case Keys.Space:
                    handled = InvokeKeyPress(OnSpace);
                    break;

                case Keys.Decimal:
                    handled = InvokeKeyPress(OnDecimal);
                    break;

                case Keys.Subtract:
                    handled = InvokeKeyPress(OnSubtract);
                    break;

                case Keys.Menu:
                    handled = InvokeKeyPress(OnAlt);
                    break;

                case Keys.ControlKey:
                    handled = InvokeKeyPress(OnCtrl);
                    break;

                case Keys.Escape:
                    handled = InvokeKeyPress(OnEsc);
                    break;

                case Keys.OemPeriod:
                    handled = InvokeKeyPress(OnOemPeriod);
                    break;

                case Keys.OemMinus:
                    handled = InvokeKeyPress(OnOemMinus);
                    break;

                case Keys.Left:
                    handled = InvokeKeyPress(OnLeft);
                    break;

                case Keys.Right:
                    handled = InvokeKeyPress(OnRight);
                    break;

                case Keys.Up:
                    // The || short-circuits: OnUp runs first, and only when it returns false does
                    // OnArrowUp offer the key to a handheld grid. Down works the same way.
                    handled = InvokeKeyPress(OnUp) || InvokeKeyPress(OnArrowUp);
                    break;

                case Keys.Down:
                    handled = InvokeKeyPress(OnDownArrow) || InvokeKeyPress(OnArrowDown);
                    break;

                case Keys.Tab:
                    handled = InvokeKeyPress(OnTab);
                    break;

                case Keys.Shift | Keys.Tab:
                    handled = InvokeKeyPress(OnBackTab);
                    break;

                case Keys.Back:
                    handled = InvokeKeyPress(OnBackSpace);
                    break;

                case Keys.D0:
                    handled = InvokeKeyPress(OnD0);
                    break;

                case Keys.D1:
                    handled = InvokeKeyPress(OnD1);
                    break;

                case Keys.D2:
                    handled = InvokeKeyPress(OnD2);
                    break;

                case Keys.D3:
                    handled = InvokeKeyPress(OnD3);
                    break;

                case Keys.D4:
                    handled = InvokeKeyPress(OnD4);
                    break;

                case Keys.D5:
                    handled = InvokeKeyPress(OnD5);
                    break;

                case Keys.D6:
                    handled = InvokeKeyPress(OnD6);
                    break;

                case Keys.D7:
                    handled = InvokeKeyPress(OnD7);
                    break;

                case Keys.D8:
                    handled = InvokeKeyPress(OnD8);
                    break;

                case Keys.D9:
                    handled = InvokeKeyPress(OnD9);
                    break;

                case Keys.NumPad0:
                    handled = InvokeKeyPress(OnNumPad0);
                    break;

                case Keys.NumPad1:
                    handled = InvokeKeyPress(OnNumPad1);
                    break;

                case Keys.NumPad2:
                    handled = InvokeKeyPress(OnNumPad2);
                    break;

                case Keys.NumPad3:
                    handled = InvokeKeyPress(OnNumPad3);
                    break;

                case Keys.NumPad4:
                    handled = InvokeKeyPress(OnNumPad4);
                    break;

                case Keys.NumPad5:
                    handled = InvokeKeyPress(OnNumPad5);
                    break;

                case Keys.NumPad6:
                    handled = InvokeKeyPress(OnNumPad6);
                    break;

                case Keys.NumPad7:
                    handled = InvokeKeyPress(OnNumPad7);
                    break;

                case Keys.NumPad8:
                    handled = InvokeKeyPress(OnNumPad8);
                    break;

                case Keys.NumPad9:
                    handled = InvokeKeyPress(OnNumPad9);
                    break;
            }

            if (!handled) {
                switch (keyData) {
                    #region Handle CTRL + Keys

                    case Keys.Control | Keys.S:
                        handled = InvokeKeyPress(OnCtrlS);
                        break;

                    case Keys.Control | Keys.Z:
                        handled = InvokeKeyPress(OnCtrlZ);
                        break;

                    case Keys.Control | Keys.G:
                        handled = InvokeKeyPress(OnCtrlG);
                        break;

                    #endregion

                    #region Handle ALT + Keys

                    case Keys.Alt | Keys.F4:
                        handled = InvokeKeyPress(OnAltF4);
                        break;

                    case Keys.Alt | Keys.F5:
                        handled = InvokeKeyPress(OnAltF5);
                        break;

                    case Keys.Alt | Keys.F6:
                        handled = InvokeKeyPress(OnAltF6);
                        break;

                    #endregion

                    #region Handle CRTL + Function Keys

                    case Keys.Control | Keys.F1:
                        handled = InvokeKeyPress(OnCtrlF1);
                        break;

                    case Keys.Control | Keys.F2:
                        handled = InvokeKeyPress(OnCtrlF2);
                        break;

                    case Keys.Control | Keys.F3:
                        handled = InvokeKeyPress(OnCtrlF3);
                        break;

                    case Keys.Control | Keys.F4:
                        handled = InvokeKeyPress(OnCtrlF4);
                        break;

                    case Keys.Control | Keys.F5:
                        handled = InvokeKeyPress(OnCtrlF5);
                        break;

                    case Keys.Control | Keys.F6:
                        handled = InvokeKeyPress(OnCtrlF6);
                        break;

                    #endregion

                    #region Handle Function Keys

                    case Keys.F1:
                        InvokeKeyPress(OnF1);
                        break;

                    case Keys.F2:
                        InvokeKeyPress(OnF2);
                        break;

                    case Keys.F3:
                        InvokeKeyPress(OnF3);
                        break;

                    case Keys.F4:
                        InvokeKeyPress(OnF4);
                        break;

                    case Keys.F5:
                        InvokeKeyPress(OnF5);
                        break;

                    case Keys.F6:
                        InvokeKeyPress(OnF6);
                        break;

                    case Keys.F7:
                        handled = InvokeKeyPress(OnF7);
                        break;

                    case Keys.F8:
                        handled = InvokeKeyPress(OnF8);
                        break;

                    case Keys.F9:
                        handled = InvokeKeyPress(OnF9);
                        break;

                    case Keys.F10:
                        handled = InvokeKeyPress(OnF10);
                        break;

                    case Keys.F11:
                        handled = InvokeKeyPress(OnF11);
                        break;

                    case Keys.F12:
                        handled = InvokeKeyPress(OnF12);
                        break;

                        #endregion
                }
            }

            // Base processing sees the key only when no hook claimed it, so standard form
            // handling, such as menu shortcuts, still works for unclaimed keys.
            if (!handled) {
                 handled = base.ProcessCmdKey(ref msg, keyData);
            }

            return handled;
        }

        protected virtual bool OnOemPeriod() {
            return false;
        }

        protected virtual bool OnOemMinus() {
            return false;
        }

        /// <summary>
        /// Depth-first: every descendant is disabled before its container, and con itself is
        /// disabled last. Nothing in this class turns them back on.
        /// </summary>
        protected void DisableControls(Control con) {
            foreach (Control c in con.Controls) {
                DisableControls(c);
            }
            con.Enabled = false;
        }
        #endregion

    }
}
