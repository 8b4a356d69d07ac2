/*
 * Provides a base window for maximized device forms that receives its services through constructor
 * injection and routes keyboard input to many overridable handlers. Key presses flow from
 * OnKeyDown and OnKeyPress through a grid under focus, then a lazily created KeyPressDispatcher,
 * then the Form base class; key releases flow through OnKeyUp into the per-key virtual methods,
 * each run on the UI thread. Two cached control lists, one of all descendants and one of editable
 * controls in TabIndex order, drive the AllowFocus and ReadOnly switches. PreOnLoad and PostOnLoad
 * bracket loading by turning focus off with a wait cursor and then restoring both. Child dialogs
 * are resolved from the Injector and shown modally, with calls from other threads marshalled onto
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms.b2kui;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.Forms
{
    public class BaseForm : Form, IHandleEscapeKey, IReadOnly, IDisposable
    {
        /// <summary>
        /// Services handed in by the injecting constructor; under the parameterless constructor
        /// they all stay null, so members that use them, such as the wait cursor and tooltip calls,
        /// need the injecting constructor.
        /// </summary>
        protected readonly IDataGlobal _DataGlobal;
        protected readonly IDomainProcessor _DomainProcessor;
        protected readonly IGlobal _Global;
        protected readonly ILookupCache _LookupCache;
        protected readonly IToolTipChange _ToolTip;
        protected readonly IWaitCursor _WaitCursor;

        /// <summary>
        /// Cache of editable controls, filled by GetEditControlsFromContainer and sorted by
        /// TabIndex in the EditControls getter.
        /// </summary>
        protected List<Control> _EditControls;
        /// <summary>
        /// Backing value for ReadOnly; it starts false, so setting ReadOnly to false on a fresh
        /// form changes nothing.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Cache of every descendant control, built once by GetAllControls and never rebuilt, so
        /// controls added after the first call are not in it.
        /// </summary>
        protected List<Control> _Controls;
        private bool _allowFocus;
        /// <summary>
        /// Created on first use by the KeyDispatcher property.
        /// </summary>
        private KeyPressDispatcher _keyPressDispatcher;

        /// <summary>
        /// Leaves the injected services null and does not subscribe OnLoad, so none of the extra
        /// event handlers get wired up.
        /// </summary>
        protected BaseForm()
        {
        }

        /// <summary>
        /// Hides Form.Dispose rather than overriding it, so the debug log line is written only when
        /// the call is made through a BaseForm-typed reference.
        /// </summary>
        public new void Dispose()
        {
            Log.Debug(string.Format("Disposing form {0}", Name));
            base.Dispose();
        }

        protected override void OnClosed(EventArgs e)
        {
            Log.Debug(string.Format("Closed form {0}", Name));
            base.OnClosed(e);
        }

        /// <summary>
        /// Stores the injected services, then sets the form up maximized at the theme's mobile size
        /// with no minimize or maximize boxes. Subscribing OnLoad here is what later wires the
        /// remaining event handlers.
        /// </summary>
        protected BaseForm(IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            ILookupCache lookupCache)
        {
            _DomainProcessor = domainProcessor;
            _DataGlobal = dataGlobal;
            _Global = global;
            _WaitCursor = waitCursor;
            _ToolTip = toolTip;
            _LookupCache = lookupCache;

            MinimizeBox = false;
            MaximizeBox = false;
            Size = Theme.MobileFormMaximizedSize;
            WindowState = FormWindowState.Maximized;
            Location = new Point(0, -500);

            Load += OnLoad;
        }

        /// <summary>
        /// Counterpart to PreOnLoad: turns focus back on, then posts the cursor reset with
        /// BeginInvoke so that it runs only after messages already queued on the UI thread.
        /// </summary>
        protected virtual void PostOnLoad()
        {
            AllowFocus = true;
            BeginInvoke(new Action(() => _WaitCursor.Default()));
        }

        /// <summary>
        /// Blocks focus on every IAllowFocus control and shows the wait cursor while loading goes
        /// on; PostOnLoad undoes both.
        /// </summary>
        protected virtual void PreOnLoad()
        {
            AllowFocus = false;
            _WaitCursor.Wait();
        }

        /// <summary>
        /// Setting this pushes the value to every IAllowFocus control in the cached GetAllControls
        /// list, at any depth; the getter only returns the stored value.
        /// </summary>
        public virtual bool AllowFocus
        {
            get
            {
                return _allowFocus;
            }
            set
            {
                _allowFocus = value;
                GetAllControls().OfType<IAllowFocus>().ForEach(
                    ctrl =>
                    {
                        ctrl.AllowFocus = value;
                    }
                );
            }
        }

        /// <summary>
        /// Walks the tree depth-first and adds the direct children of each container before
        /// descending, so parents come before their own descendants in _Controls. It creates the
        /// list on first use.
        /// </summary>
        private void GetControlsFromContainer(Control controlContainer)
        {
            var controls = controlContainer.Controls.Cast<Control>().ToList();
            if (_Controls == null)
            {
                _Controls = new List<Control>();
            }
            _Controls.AddRange(controls);
            controls.ForEach(GetControlsFromContainer);
        }

        /// <summary>
        /// The list is built only when _Controls is null, so the first call fixes its contents for
        /// the life of the form.
        /// </summary>
        public IEnumerable<Control> GetAllControls()
        {
            if (_Controls == null)
            {
                GetControlsFromContainer(this);
            }

            return _Controls;
        }

        public virtual IViewManager ViewManager { get; set; }

        /// <summary>
        /// Picks from the direct children only the types that count as editable; nothing deeper is
        /// searched here.
        /// </summary>
        private static List<Control> GetEditControls(Control control)
        {
            return control.Controls.Cast<Control>().Where(
                ctrl => ctrl is TextBox || 
                ctrl is Button || 
                ctrl is CheckBox || 
                ctrl is ComboBox ||
                ctrl is IMetadataGridView ||
                ctrl is DateTimePicker ||
                ctrl is ListBox ||
                ctrl is ImageButton
            ).ToList();
        }

        /// <summary>
        /// Editable controls are collected but not searched further, so controls inside, for
        /// example, a grid are not collected. Every other child is treated as a container and
        /// recursed into. Calling this again appends to the existing list and can produce
        /// duplicates.
        /// </summary>
        protected virtual void GetEditControlsFromContainer(Control controlContainer)
        {
            var editControls = GetEditControls(controlContainer);
            if (_EditControls == null)
            {
                _EditControls = new List<Control>();
            }
            _EditControls.AddRange(editControls);
            var controls = controlContainer.Controls.Cast<Control>().Except(editControls);
            controls.ForEach(GetEditControlsFromContainer);
        }

        protected void GetEditControls()
        {
            GetEditControlsFromContainer(this);
        }

        /// <summary>
        /// Builds the list lazily and sorts it by TabIndex value alone, so controls from different
        /// containers mix in one order. When the scan finds nothing, an empty list is stored, and
        /// every later read scans the form again until some control is found.
        /// </summary>
        public IEnumerable<Control> EditControls
        {
            get
            {
                if (_EditControls == null || 
                    !_EditControls.Any())
                {
                    GetEditControls();
                    _EditControls = _EditControls != null ? _EditControls.OrderBy(ec => ec.TabIndex).ToList() : new List<Control>();
                }
                return _EditControls;
            }
        }

        /// <summary>
        /// Background applied to the form when it enters read-only mode; subclasses may override
        /// it.
        /// </summary>
        protected virtual Color ReadOnlyBackColor
        {
            get
            {
                return Theme.ReadOnlyBackColor;
            }
        }

        /// <summary>
        /// Text boxes and grids keep their Enabled state and switch to read-only. Every other
        /// collected control is disabled; leaving read-only mode reverses this. Focus then returns
        /// to the form itself.
        /// </summary>
        private void SetControlsReadOnly(bool readOnly)
        {
            // The background is set only on entering read-only mode and is not restored when
            // leaving it.
            if (readOnly)
            {
                BackColor = ReadOnlyBackColor;
            }
            EditControls.ForEach(ctrl =>
            {
                // Only BaseTextBox gets ReadOnly; a plain TextBox that is not a BaseTextBox falls
                // through and gets disabled instead.
                var baseTextBox = ctrl as Textboxes.BaseTextBox;
                if (baseTextBox != null)
                {
                    baseTextBox.ReadOnly = readOnly;
                }
                else
                {
                    var grid = ctrl as IMetadataGridView;
                    if (grid != null)
                    {
                        grid.ReadOnly = readOnly;
                    }
                    else
                    {
                        var label = ctrl as Label;
                        if (label == null)
                        {
                            ctrl.Enabled = !readOnly;
                        }
                    }
                }
            });
            // Giving focus to the form lets the OnGotFocus handler, if OnLoad has wired it, move
            // focus to the child with the lowest TabIndex.
            Focus();
        }

        public virtual bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                // The control sweep runs only when the value actually changes, but the field is
                // written every time.
                if (_readOnly != value)
                {
                    SetControlsReadOnly(value);
                }
                _readOnly = value;
            }
        }

        protected virtual DialogResult EscKeyDialogResult
        {
            get
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// IHandleEscapeKey entry point; it gives the same result as pressing Esc, which by default
        /// closes the form.
        /// </summary>
        public virtual bool HandleEscapeKey()
        {
            return OnEsc();
        }

        /// <summary>
        /// Base implementation handles no command keys; the false result leaves the key to other
        /// handling.
        /// </summary>
        public virtual bool OnCommandKey(Keys keys)
        {
            return false;
        }

        protected virtual bool CloseOnEscapeKey()
        {
            return true;
        }

        /// <summary>
        /// Resolves the form from the Injector, passing parameters only when some are given, then
        /// blocks in ShowDialog until the dialog closes. The closed form is returned so that the
        /// caller can read its results. It must run on the UI thread; Show&lt;TForm&gt; takes care
        /// of that.
        /// </summary>
        protected BaseForm DisplayDialog(Type type, params InjectorParameter[] parameters)
        {
            BaseForm baseForm = (parameters == null || !parameters.Any() ? (BaseForm)Injector.Resolve(type) : (BaseForm)Injector.Resolve(type, parameters));
            baseForm.ShowDialog();
            return baseForm;
        }

        /// <summary>
        /// Runs the handler synchronously on the form's UI thread through Control.Invoke and
        /// unboxes its bool result; a handler that returns anything other than a bool makes the
        /// cast throw.
        /// </summary>
        protected bool InvokeKeyPress(Func<bool> fnd)
        {
            return (bool)Invoke(fnd);
        }

        protected virtual bool OnAlt()
        {
            return false;
        }

        protected virtual bool OnBackSpace()
        {
            return false;
        }

        /// <summary>
        /// Hook for the Closed event, subscribed in OnLoad; it is separate from the
        /// OnClosed(EventArgs) override, which does the logging.
        /// </summary>
        protected virtual void OnClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hook for the Closing event, subscribed in OnLoad; a subclass can set e.Cancel to keep
        /// the form open.
        /// </summary>
        protected virtual void OnClosing(object sender, CancelEventArgs e)
        {
        }

        protected virtual bool OnCtrl()
        {
            return false;
        }

        protected virtual bool OnCtrlA()
        {
            return false;
        }

        protected virtual bool OnCtrlG()
        {
            return false;
        }

        /// <summary>
        /// Reached from OnKeyUp when the full key data matches Control plus S; returning true marks
        /// the key as handled.
        /// </summary>
        public virtual bool OnCtrlS()
        {
            return false;
        }

        /// <summary>
        /// Reached from OnKeyUp when the full key data matches Control plus Z.
        /// </summary>
        public virtual bool OnCtrlZ()
        {
            return false;
        }

        protected virtual bool OnD0()
        {
            return false;
        }

        protected virtual bool OnD1()
        {
            return false;
        }

        protected virtual bool OnD2()
        {
            return false;
        }

        protected virtual bool OnD3()
        {
            return false;
        }

        protected virtual bool OnD4()
        {
            return false;
        }

        protected virtual bool OnD5()
        {
            return false;
        }

        protected virtual bool OnD6()
        {
            return false;
        }

        protected virtual bool OnD7()
        {
            return false;
        }

        protected virtual bool OnD8()
        {
            return false;
        }

        protected virtual bool OnD9()
        {
            return false;

        }

        protected virtual bool OnDecimal()
        {
            return false;
        }

        protected virtual bool OnDownArrow()
        {
            return false;
        }

        protected virtual bool OnEnterKey()
        {
            return false;
        }

        /// <summary>
        /// Default Esc behaviour: closes the form and reports the key as handled, so base key
        /// processing does not see it.
        /// </summary>
        protected virtual bool OnEsc()
        {
            Close();
            return true;
        }

        protected virtual bool OnF1()
        {
            return false;
        }

        /// <summary>
        /// Unlike the other function-key hooks, this one returns true by default, so that key is
        /// marked handled even when no subclass acts on it.
        /// </summary>
        protected virtual bool OnF10()
        {
            return true;
        }

        protected virtual bool OnF11()
        {
            return false;
        }

        protected virtual bool OnF12()
        {
            return false;
        }

        protected virtual bool OnF2()
        {
            return false;
        }

        protected virtual bool OnF3()
        {
            return false;
        }

        protected virtual bool OnAltF4()
        {
            return false;
        }

        protected virtual bool OnF4()
        {
            return false;
        }

        protected virtual bool OnAltF5()
        {
            return false;
        }

        protected virtual bool OnF5()
        {
            return false;
        }

        protected virtual bool OnAltF6()
        {
            return false;
        }

        protected virtual bool OnCtrlF1()
        {
            return false;
        }

        protected virtual bool OnCtrlF2()
        {
            return false;
        }

        protected virtual bool OnCtrlF3()
        {
            return false;
        }

        protected virtual bool OnCtrlF4()
        {
            return false;
        }

        protected virtual bool OnCtrlF5()
        {
            return false;
        }

        protected virtual bool OnCtrlF6()
        {
            return false;
        }

        protected virtual bool OnF6()
        {
            return false;
        }

        protected virtual bool OnF7()
        {
            return false;
        }

        protected virtual bool OnF8()
        {
            return false;
        }

        protected virtual bool OnF9()
        {
            return false;
        }

        /// <summary>
        /// Moves focus to the direct child with the lowest TabIndex; nested controls are not
        /// considered, and a form with no children keeps focus itself.
        /// </summary>
        protected virtual void OnGotFocus(object sender, EventArgs args)
        {
            var ctrl = Controls.Cast<Control>().OrderBy(control => control.TabIndex).FirstOrDefault();
            if (ctrl != null)
            {
                ctrl.Focus();
            }
        }

        protected virtual bool OnLeft()
        {
            return false;
        }

        /// <summary>
        /// KeyPreview lets the form see key events before the focused control does, which the
        /// OnKeyDown, OnKeyPress and OnKeyUp routing depends on. The other events are wired here
        /// rather than in the constructor, so they take effect only once Load fires.
        /// </summary>
        protected virtual void OnLoad(object sender, EventArgs e)
        {
            KeyPreview = true;
            Closed += this.OnClosed;
            Closing += this.OnClosing;
            GotFocus += this.OnGotFocus;
            LostFocus += this.OnLostFocus;
            Paint += this.OnPaint;
            KeyUp += this.OnKeyUp;
            Log.Debug(string.Format("Loading form {0}", Name));
        }

        /// <summary>
        /// Base forms have nothing to save and report false.
        /// </summary>
        public virtual bool Save()
        {
            return false;
        }

        /// <summary>
        /// Clears any tooltip shown through the shared tooltip service when the form loses focus.
        /// </summary>
        protected virtual void OnLostFocus(object sender, EventArgs args)
        {
            _ToolTip.Clear();
        }

        protected virtual bool OnNumPad0()
        {
            return false;
        }

        protected virtual bool OnNumPad1()
        {
            return false;
        }

        protected virtual bool OnNumPad2()
        {
            return false;
        }

        protected virtual bool OnNumPad3()
        {
            return false;
        }

        protected virtual bool OnNumPad4()
        {
            return false;
        }

        protected virtual bool OnNumPad5()
        {
            return false;
        }

        protected virtual bool OnNumPad6()
        {
            return false;
        }

        protected virtual bool OnNumPad7()
        {
            return false;
        }

        protected virtual bool OnNumPad8()
        {
            return false;
        }

        protected virtual bool OnNumPad9()
        {
            return false;
        }

        protected virtual void OnPaint(object sender, PaintEventArgs e)
        {
        }

        protected virtual bool OnRight()
        {
            return false;
        }

        protected virtual bool OnSpace()
        {
            return false;
        }

        protected virtual bool OnSubtract()
        {
            return false;
        }

        protected virtual void OnUndo()
        {
        }

        protected virtual bool OnUp()
        {
            return false;
        }

        /// <summary>
        /// On the UI thread it calls DisplayDialog directly. From another thread it marshals
        /// through Invoke and passes a null parameter array when none are given, which
        /// DisplayDialog treats as no parameters. The cast to TForm throws if the Injector resolves
        /// some other form type.
        /// </summary>
        protected virtual TForm Show<TForm>(params InjectorParameter[] parameters) where TForm : BaseForm
        {
            TForm result;
            if (!InvokeRequired)
            {
                result = (parameters == null || !parameters.Any()
                    ? (TForm)DisplayDialog(typeof (TForm))
                    : (TForm)DisplayDialog(typeof (TForm), parameters));
            }
            else if (parameters != null && parameters.Any())
            {
                result = (TForm)Invoke(new Func<Type, InjectorParameter[], BaseForm>(DisplayDialog), typeof(TForm), parameters);
            }
            else
            {
                result = (TForm)Invoke(new Func<Type, InjectorParameter[], BaseForm>(DisplayDialog), typeof(TForm), null);
            }
            return result;
        }

        /// <summary>
        /// Expects the sender to be a Control with at least one data binding, and pushes the
        /// control's current value into the source of its first binding; it has the shape of a
        /// Validating handler.
        /// </summary>
        protected static void WriteToBinding(object sender, CancelEventArgs e)
        {
            ((Control)sender).DataBindings[0].WriteValue();
        }

        /// <summary>
        /// Control plus G is checked before the switch because it has its own handler. Arrow and
        /// tab keys go to the grid under focus first; if no grid takes Tab, the dispatcher moves
        /// focus. Every other key goes to the KeyDispatcher, and only keys it does not handle reach
        /// the Form base class.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.G))
            {
                e.Handled = OnCtrlG();
                return;
            }
            switch (e.KeyData)
            {
                case Keys.Up:
                    e.Handled = OnArrowUp();
                    return;
                case Keys.Down:
                    e.Handled = OnArrowDown();
                    break;
                case Keys.Tab:
                    e.Handled = OnTab();
                    if (!e.Handled)
                    {
                        // KeyData is matched exactly, so this case only sees Tab with no
                        // modifiers; the Shift plus Tab combination is matched by the next case.
                        e.Handled = (e.Modifiers == Keys.Shift
                            ? KeyDispatcher.ProcessBackTabKey()
                            : KeyDispatcher.ProcessTabKey());
                        return;
                    }
                    break;
                case Keys.Shift | Keys.Tab:
                    e.Handled = OnBackTab();
                    if (!e.Handled)
                    {
                        e.Handled = KeyDispatcher.ProcessBackTabKey();
                        return;
                    }
                    break;
                default:
                    e.Handled = KeyDispatcher.ProcessKeyPress(e.KeyData);
                    if (!e.Handled)
                    {
                        base.OnKeyDown(e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Character 13 goes to OnEnterKey and 27 to OnEsc; the base handler runs only if neither
        /// the caller nor these hooks marked the key handled.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!e.Handled)
            {
                switch (e.KeyChar)
                {
                    case (char)13:
                        e.Handled = OnEnterKey();
                        break;
                    case (char)27:
                        e.Handled = OnEsc();
                        break;
                }
            }
            if (!e.Handled)
            {
                base.OnKeyPress(e);
            }
        }

        /// <summary>
        /// Starts from the focused control and walks up through its parents to the nearest
        /// IDataGridView. The result is null when focus is not inside any grid.
        /// </summary>
        protected IDataGridView DataGridView
        {
            get
            {
                var control = this.FindFocusedControl();
                while (control != null && (!(control is IDataGridView)))
                {
                    control = control.Parent;
                }

                return (IDataGridView)control;
            }
        }

        /// <summary>
        /// Returns true only when a grid contains the focus, which tells OnKeyDown the key was used
        /// up. The next three methods follow the same pattern for down arrow, Tab and back-tab.
        /// </summary>
        protected virtual bool OnArrowUp()
        {
            var grid = DataGridView;
            bool ret = (grid != null);
            if (ret)
            {
                grid.OnArrowUp();
            }
            return ret;
        }

        protected virtual bool OnArrowDown()
        {
            var grid = DataGridView;
            bool ret = (grid != null);
            if (ret)
            {
                grid.OnArrowDown();
            }
            return ret;
        }

        protected virtual bool OnTab()
        {
            var grid = DataGridView;
            bool ret = (grid != null);
            if (ret)
            {
                grid.OnTab();
            }
            return ret;
        }

        protected virtual bool OnBackTab()
        {
            var grid = DataGridView;
            bool ret = (grid != null);
            if (ret)
            {
                grid.OnBackTab();
            }
            return ret;
        }

        /// <summary>
        /// A public handler for KeyUp, wired in OnLoad. The first switch matches the key code with
        /// modifiers removed, so a digit, say, fires OnD5 whatever modifiers are held. Only if that
        /// hook returns false, or no case matched, is the full key data with modifiers compared
        /// against the second switch.
        /// </summary>
        public virtual void OnKeyUp(object sender, KeyEventArgs e)
        {
            // KeyValue carries the key code alone, without the modifier bits that are in KeyData.
            Keys keysvalue = (Keys)e.KeyValue;
            bool ReturnValue = false;
            switch (keysvalue)
            {
                case Keys.Back:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnBackSpace));
                    break;
                case Keys.ControlKey:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrl));
                    break;
                case Keys.Menu:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnAlt));
                    break;
                case Keys.Space:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnSpace));
                    break;
                case Keys.Decimal:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnDecimal));
                    break;
                case Keys.Subtract:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnSubtract));
                    break;
                case Keys.Left:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnLeft));
                    break;
                case Keys.Right:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnRight));
                    break;
                case Keys.Up:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnUp));
                    break;
                case Keys.Down:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnDownArrow));
                    break;
                case Keys.D0:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD0));
                    break;
                case Keys.D1:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD1));
                    break;
                case Keys.D2:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD2));
                    break;
                case Keys.D3:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD3));
                    break;
                case Keys.D4:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD4));
                    break;
                case Keys.D5:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD5));
                    break;
                case Keys.D6:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD6));
                    break;
                case Keys.D7:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD7));
                    break;
                case Keys.D8:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD8));
                    break;
                case Keys.D9:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnD9));
                    break;
                case Keys.NumPad0:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad0));
                    break;
                case Keys.NumPad1:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad1));
                    break;
                case Keys.NumPad2:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad2));
                    break;
                case Keys.NumPad3:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad3));
                    break;
                case Keys.NumPad4:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad4));
                    break;
                case Keys.NumPad5:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad5));
                    break;
                case Keys.NumPad6:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad6));
                    break;
                case Keys.NumPad7:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad7));
                    break;
                case Keys.NumPad8:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad8));
                    break;
                case Keys.NumPad9:
                    ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnNumPad9));
                    break;
            }
            if (!ReturnValue)
            {
                // These cases compare the whole modifier-plus-key integer, so each one matches a
                // single exact combination of modifiers and key.
                int keysdata = (int)e.KeyData;
                switch (keysdata)
                {
                    case (int)(Keys.Control | Keys.S):
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrlS));
                        break;
                    case (int)(Keys.Control | Keys.Z):
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrlZ));
                        break;
                    case 262380:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnAltF4));
                        break;
                    case 262381:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnAltF5));
                        break;
                    case 262382:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnAltF6));
                        break;
                    case 131305:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrlF1));
                        break;
                    case 131306:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrlF2));
                        break;
                    case 131307:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrlF3));
                        break;
                    case 131308:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrlF4));
                        break;
                    case 131309:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrlF5));
                        break;
                    case 131310:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnCtrlF6));
                        break;
                    // For this group the Shift flag picks between two handlers: OnF7 through OnF12
                    // when Shift is held, OnF1 through OnF6 when it is not.
                    case 233:
                        ReturnValue = e.Shift
                            ? this.InvokeKeyPress(new Func<bool>(this.OnF7))
                            : this.InvokeKeyPress(new Func<bool>(this.OnF1));
                        break;
                    case 234:
                        ReturnValue = e.Shift
                            ? this.InvokeKeyPress(new Func<bool>(this.OnF8))
                            : this.InvokeKeyPress(new Func<bool>(this.OnF2));
                        break;
                    case 235:
                        ReturnValue = e.Shift
                            ? this.InvokeKeyPress(new Func<bool>(this.OnF9))
                            : this.InvokeKeyPress(new Func<bool>(this.OnF3));
                        break;
                    case 236:
                        ReturnValue = e.Shift
                            ? this.InvokeKeyPress(new Func<bool>(this.OnF10))
                            : this.InvokeKeyPress(new Func<bool>(this.OnF4));
                        break;
                    case 237:
                        ReturnValue = e.Shift
                            ? this.InvokeKeyPress(new Func<bool>(this.OnF11))
                            : this.InvokeKeyPress(new Func<bool>(this.OnF5));
                        break;
                    case 238:
                        ReturnValue = e.Shift
                            ? this.InvokeKeyPress(new Func<bool>(this.OnF12))
                            : this.InvokeKeyPress(new Func<bool>(this.OnF6));
                        break;
                    case 239:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnF7));
                        break;
                    case 240:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnF8));
                        break;
                    case 241:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnF9));
                        break;
                    case 242:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnF10));
                        break;
                    case 243:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnF11));
                        break;
                    case 244:
                        ReturnValue = this.InvokeKeyPress(new Func<bool>(this.OnF12));
                        break;
                }
            }
            // Reports the combined result back, so a key that any hook handled is marked handled
            // for the rest of KeyUp processing.
            e.Handled = ReturnValue;
        }

        /// <summary>
        /// Created on first use and bound to this form, then reused for all later key presses.
        /// </summary>
        protected KeyPressDispatcher KeyDispatcher
        {
            get { return _keyPressDispatcher ?? (_keyPressDispatcher = new KeyPressDispatcher(this)); }
        }


        //User method for disable controls
        protected void DisableControls(Control con)
        {
            // Recurses depth-first and disables the children before their container, so every
            // descendant ends up with Enabled set to false, not just the top control.
            foreach (Control child in con.Controls)
            {
                DisableControls(child);
            }
            con.Enabled = false;
        }
    }
}
