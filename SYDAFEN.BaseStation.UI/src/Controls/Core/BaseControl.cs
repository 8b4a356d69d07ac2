/*
 * Provides a WinForms user-control base that stores injected services, caches its descendant
 * controls and routes keyboard commands to overridable per-key hooks. ProcessCmdKey passes each
 * key through two switches, plain keys first and then modifier and function-key combinations, and
 * calls the matching On... hook, mostly on the UI thread through Invoke. When no hook reports the
 * key handled, the key falls back to the WinForms default. The ReadOnly and AllowFocus properties
 * push their state down to child controls through the lazily built EditControls and GetAllControls
 * lists. Dialogs are resolved from the Injector and shown modally, marshalled onto the UI thread
 * when needed.
 */
namespace SYDAFEN.BaseStation.UI.Controls.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.View.Core;
    using SYDAFEN.Common.UI;
    using SYDAFEN.Common.UI.Buttons;
    using SYDAFEN.Common.UI.Core;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.Dialogs.Tool;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Grid.Core;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.UI.View;
    using SYDAFEN.Common.UI.View.Core;
    using SYDAFEN.Common.Utility;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;

    /// <summary>
    /// Subclasses override the On... hooks; a hook that returns true stops the key before it
    /// reaches base.ProcessCmdKey.
    /// </summary>
    public class BaseControl : UserControl, IHandleEscapeKey
    {
        /// <summary>
        /// The six service fields are set only by the parameterized constructor and stay null when
        /// the parameterless one is used.
        /// </summary>
        protected readonly IDataGlobal _DataGlobal;

        protected readonly IDomainProcessor _DomainProcessor;

        protected readonly IGlobal _Global;

        protected readonly ILookupCache _LookupCache;

        protected readonly IToolTipChange _ToolTip;

        protected readonly IWaitCursor _WaitCursor;

        /// <summary>
        /// Backing value for AllowFocus; false until it is first set.
        /// </summary>
        private bool _allowFocus;

        /// <summary>
        /// Cache of every descendant control, filled on the first GetAllControls call and never
        /// refreshed, so controls added afterwards are not in it.
        /// </summary>
        protected List<Control> _Controls;

        /// <summary>
        /// Cache of edit-type controls built by GetEditControlsFromContainer and sorted by TabIndex
        /// in EditControls.
        /// </summary>
        protected List<Control> _EditControls;

        /// <summary>
        /// Backing value for ReadOnly; SetControlsReadOnly reads it when the queued update runs,
        /// not at the moment it was queued.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Stores the services and then calls the overridable Initialize, which runs before any
        /// derived constructor body, so an override cannot rely on fields a derived constructor
        /// sets.
        /// </summary>
        protected BaseControl(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            ILookupCache lookupCache)
        {
            this._DomainProcessor = domainProcessor;
            this._DataGlobal = dataGlobal;
            this._Global = global;
            this._WaitCursor = waitCursor;
            this._ToolTip = toolTip;
            this._LookupCache = lookupCache;
            this.Initialize();
        }

        /// <summary>
        /// Leaves every service null and skips Initialize, so no Load handler is attached and the
        /// focus and paint handlers are never wired.
        /// </summary>
        protected BaseControl()
        {
        }

        public virtual bool AllowFocus
        {
            get
            {
                return this._allowFocus;
            }

            set
            {
                this._allowFocus = value;
                // Pushes the flag to every descendant that implements IAllowFocus, nested ones
                // included, through the cached GetAllControls list.
                this.GetAllControls().OfType<IAllowFocus>().ForEach(ctrl => { ctrl.AllowFocus = value; });
            }
        }

        /// <summary>
        /// Builds the list lazily and rebuilds it whenever it is empty, so a control with no edit
        /// controls walks its tree on every access. Each TabIndex is relative to its own parent, so
        /// sorting mixes containers; OrderBy keeps discovery order for ties, e.g. two controls with
        /// TabIndex 0 in different panels stay in the order they were found.
        /// </summary>
        public IEnumerable<Control> EditControls
        {
            get
            {
                if (this._EditControls == null || !this._EditControls.Any())
                {
                    this.GetEditControls();
                    this._EditControls = this._EditControls != null
                                             ? this._EditControls.OrderBy(ec => ec.TabIndex).ToList()
                                             : new List<Control>();
                }

                return this._EditControls;
            }
        }

        /// <summary>
        /// Filters on each call, so it reflects the current Enabled and Visible states even though
        /// the underlying list is cached.
        /// </summary>
        public IEnumerable<Control> EnabledEditControls
        {
            get
            {
                return this.EditControls.Where(ctrl => ctrl.Enabled && ctrl.Visible);
            }
        }

        /// <summary>
        /// Setting a different value queues SetControlsReadOnly with BeginInvoke and assigns the
        /// field right after. The queued call runs later on the UI thread, so it sees the new
        /// value. BeginInvoke needs the window handle to exist. Setting the same value queues
        /// nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public virtual bool ReadOnly
        {
            get
            {
                return this._readOnly;
            }

            set
            {
                if (this._readOnly != value)
                {
                    this.BeginInvoke((Action)this.SetControlsReadOnly);
                }

                this._readOnly = value;
            }
        }

        public IViewManager ViewManager { get; set; }

        /// <summary>
        /// Commits pending edits in each edit control that is an IDataGridView; a grid is reached
        /// only if GetEditControls collected it as an edit control.
        /// </summary>
        public virtual void Commit()
        {
            this.EditControls.Where(
                control => control is IDataGridView).ForEach(grid => { ((IDataGridView)grid).Commit(); });
        }

        /// <summary>
        /// Resolves the type from the Injector and passes parameters only when there are some, so
        /// null and an empty array both resolve without parameters. ShowDialog blocks until the
        /// dialog closes, and the closed dialog is returned so the caller can read its results. The
        /// cast throws if the resolved object is not an IDialog.
        /// </summary>
        protected IDialog DisplayDialog(Type type, params InjectorParameter[] parameters)
        {
            var dialog = (parameters == null || !parameters.Any()) ? (IDialog)Injector.Resolve(type) : (IDialog)Injector.Resolve(type, parameters);
            dialog.ShowDialog();

            return dialog;
        }

        /// <summary>
        /// Enables the whole subtree depth-first, children before their parent; it never disables
        /// anything.
        /// </summary>
        protected void EnableControls(Control con)
        {
            foreach (Control c in con.Controls)
            {
                this.EnableControls(c);
            }

            con.Enabled = true;
        }

        /// <summary>
        /// Walks the tree only on the first call. GetControlsFromContainer always creates the list,
        /// so a control with no children gets an empty list and is not walked again.
        /// </summary>
        public IEnumerable<Control> GetAllControls()
        {
            if (this._Controls == null)
            {
                this.GetControlsFromContainer(this);
            }

            return this._Controls;
        }

        /// <summary>
        /// Adds all direct children before recursing into each one. Example: this holds a panel,
        /// the panel holds A and B, and A holds C; the resulting order is panel, A, B, C.
        /// </summary>
        private void GetControlsFromContainer(Control controlContainer)
        {
            var controlsOnControlContainer = controlContainer.Controls.Cast<Control>().ToList();

            if (this._Controls == null)
            {
                this._Controls = new List<Control>();
            }

            this._Controls.AddRange(controlsOnControlContainer);

            controlsOnControlContainer.ForEach(GetControlsFromContainer);
        }

        /// <summary>
        /// Checks direct children only; GetEditControlsFromContainer does the recursion.
        /// </summary>
        private static List<Control> GetEditControls(Control control)
        {
            return
                control.Controls.Cast<Control>().Where(
                    ctrl =>
                    ctrl is TextBox || ctrl is Button || ctrl is CheckBox || ctrl is ComboBox || ctrl is IMetadataGridView
                    || ctrl is DateTimePicker || ctrl is ListBox || ctrl is ImageButton).ToList();
        }

        /// <summary>
        /// Appends to _EditControls instead of replacing it, so calling it while the cache is
        /// filled adds duplicates; EditControls calls it only when the cache is null or empty.
        /// </summary>
        protected void GetEditControls()
        {
            this.GetEditControlsFromContainer(this);
        }

        /// <summary>
        /// Collects a container's edit-type children, then recurses only into its non-edit
        /// children, so controls nested inside an edit control are not collected. Overrides can
        /// change what gets collected.
        /// </summary>
        protected virtual void GetEditControlsFromContainer(Control controlContainer)
        {
            var editControlsOnControlContainer = BaseControl.GetEditControls(controlContainer);

            if (this._EditControls == null)
            {
                this._EditControls = new List<Control>();
            }

            this._EditControls.AddRange(editControlsOnControlContainer);

            controlContainer.Controls.Cast<Control>().Except(editControlsOnControlContainer).ForEach(GetEditControlsFromContainer);
        }

        /// <summary>
        /// Lets outside code trigger the same OnEsc hook that ProcessCmdKey uses for Escape, but
        /// without going through Invoke.
        /// </summary>
        public virtual bool HandleEscapeKey()
        {
            return this.OnEsc();
        }

        /// <summary>
        /// Only subscribes to Load; the focus and paint handlers are attached in OnLoad, so they
        /// stay inactive until the control first loads.
        /// </summary>
        protected virtual void Initialize()
        {
            this.Load += this.OnLoad;
        }

        /// <summary>
        /// Same effect as InvokeKeyPress(OnF1); F1 goes through this separate path.
        /// </summary>
        private bool InvokeHelp()
        {
            return (bool)this.Invoke((Func<bool>)this.OnF1);
        }

        /// <summary>
        /// Control.Invoke runs the hook synchronously on the UI thread and returns its boxed
        /// result, which is unboxed to bool here.
        /// </summary>
        private bool InvokeKeyPress(Func<bool> fnd)
        {
            return (bool)this.Invoke(fnd);
        }

        /// <summary>
        /// Every On... key hook except OnF10 returns false by default, which lets ProcessCmdKey try
        /// the next switch and then the WinForms default.
        /// </summary>
        protected virtual bool OnAlt()
        {
            return false;
        }

        protected virtual bool OnAltF4()
        {
            return false;
        }

        protected virtual bool OnAltF5()
        {
            return false;
        }

        protected virtual bool OnAltF6()
        {
            return false;
        }

        protected virtual bool OnBackSpace()
        {
            return false;
        }

        /// <summary>
        /// Feeds a key from outside the message loop into ProcessCmdKey with an empty Message, so
        /// the hooks run normally but an unhandled key reaches base.ProcessCmdKey without real
        /// message data.
        /// </summary>
        public virtual bool OnCommandKey(Keys key)
        {
            var msg = new Message();
            return this.ProcessCmdKey(ref msg, key);
        }

        protected virtual bool OnCtrl()
        {
            return false;
        }

        protected virtual bool OnCtrlA()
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

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ctrl")]
        protected virtual bool OnCtrlG()
        {
            return false;
        }

        protected virtual bool OnCtrlZ()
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

        protected virtual bool OnDown()
        {
            return false;
        }

        protected virtual bool OnEnterKey()
        {
            return false;
        }

        protected virtual bool OnEsc()
        {
            return false;
        }

        protected virtual bool OnF1()
        {
            return false;
        }

        /// <summary>
        /// Unlike the other hooks, F10 defaults to true, so ProcessCmdKey consumes F10 and never
        /// passes it to base.ProcessCmdKey unless a subclass returns false.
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

        protected virtual bool OnF4()
        {
            return false;
        }

        protected virtual bool OnF5()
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
        /// The ordered FirstOrDefault is non-null exactly when there is at least one child, so the
        /// control selects itself whenever it has children and does nothing when it has none.
        /// </summary>
        protected virtual void OnGotFocus(object sender, EventArgs args)
        {
            if (this.Controls.Cast<Control>().OrderBy(control => control.TabIndex).FirstOrDefault() != null)
            {
                this.Select();
            }
        }

        protected virtual bool OnLeft()
        {
            return false;
        }

        /// <summary>
        /// Attaches the focus and paint handlers each time Load fires; an override should call the
        /// base so that tooltips are still cleared on focus loss.
        /// </summary>
        protected virtual void OnLoad(object sender, EventArgs e)
        {
            this.GotFocus += this.OnGotFocus;
            this.LostFocus += this.OnLostFocus;
            this.Paint += this.OnPaint;
        }

        /// <summary>
        /// Uses _ToolTip from the parameterized constructor, which is also the only path that wires
        /// this handler.
        /// </summary>
        protected virtual void OnLostFocus(object sender, EventArgs args)
        {
            this._ToolTip.Clear();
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

        protected virtual bool OnOemMinus()
        {
            return false;
        }

        protected virtual bool OnOemPeriod()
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

        protected virtual bool OnUp()
        {
            return false;
        }

        /// <summary>
        /// PreOnLoad turns focus off for all IAllowFocus children and PostOnLoad turns it back on;
        /// this class calls neither, so subclasses decide when to pair them.
        /// </summary>
        protected virtual void PostOnLoad()
        {
            this.AllowFocus = true;
        }

        protected virtual void PreOnLoad()
        {
            this.AllowFocus = false;
        }

        /// <summary>
        /// Background colour applied when the control enters read-only mode; override it to use a
        /// different colour.
        /// </summary>
        protected virtual Color ReadOnlyBackColor
        {
            get
            {
                return Theme.ReadOnlyBackColor;
            }
        }

        /// <summary>
        /// Runs from the queue set up by the ReadOnly setter. BackColor changes only when entering
        /// read-only mode, and leaving it does not restore the earlier colour. The cached
        /// EditControls list is used, so edit controls added after it was first built are not
        /// updated. Focus returns to this control at the end.
        /// </summary>
        private void SetControlsReadOnly()
        {
            if (this._readOnly)
            {
                this.BackColor = this.ReadOnlyBackColor;
            }

            this.EditControls.ForEach(
                ctrl =>
                    {
                        // In read-only mode, text boxes and metadata grids stay enabled but become
                        // read-only, and every other edit control is disabled. Leaving read-only
                        // mode reverses this.
                        var baseTextBox = ctrl as BaseTextBox;
                        if (baseTextBox != null)
                        {
                            baseTextBox.ReadOnly = this._readOnly;
                            return;
                        }

                        var grid = ctrl as IMetadataGridView;
                        if (grid != null)
                        {
                            grid.ReadOnly = this._readOnly;
                            return;
                        }

                        if (!(ctrl is Label))
                        {
                            ctrl.Enabled = !this._readOnly;
                        }
                    });

            this.Focus();
        }

        /// <summary>
        /// keyData carries modifier flags, so the first switch matches only keys pressed without
        /// modifiers. Example: Ctrl+Z arrives as Keys.Control | Keys.Z, matches nothing in the
        /// first switch and runs OnCtrlZ in the second; if that returns false, the key goes on to
        /// base.ProcessCmdKey.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool handled = false;

            switch (keyData)
            {
                case Keys.Space:
                    handled = this.InvokeKeyPress(this.OnSpace);
                    break;
                case Keys.Decimal:
                    handled = this.InvokeKeyPress(this.OnDecimal);
                    break;
                case Keys.OemPeriod:
                    handled = this.InvokeKeyPress(this.OnOemPeriod);
                    break;
                case Keys.OemMinus:
                    handled = this.InvokeKeyPress(this.OnOemMinus);
                    break;
                case Keys.Subtract:
                    handled = this.InvokeKeyPress(this.OnSubtract);
                    break;
                case Keys.Menu:
                    handled = this.InvokeKeyPress(this.OnAlt);
                    break;
                case Keys.ControlKey:
                    handled = this.InvokeKeyPress(this.OnCtrl);
                    break;
                case Keys.Return:
                    handled = this.InvokeKeyPress(this.OnEnterKey);
                    break;
                case Keys.Escape:
                    handled = this.InvokeKeyPress(this.OnEsc);
                    break;
                case Keys.Left:
                    handled = this.InvokeKeyPress(this.OnLeft);
                    break;
                case Keys.Right:
                    handled = this.InvokeKeyPress(this.OnRight);
                    break;
                case Keys.Up:
                    handled = this.InvokeKeyPress(this.OnUp);
                    break;
                case Keys.Down:
                    handled = this.InvokeKeyPress(this.OnDown);
                    break;
                case Keys.Back:
                    handled = this.InvokeKeyPress(this.OnBackSpace);
                    break;
                case Keys.D0:
                    handled = this.InvokeKeyPress(this.OnD0);
                    break;
                case Keys.D1:
                    handled = this.InvokeKeyPress(this.OnD1);
                    break;
                case Keys.D2:
                    handled = this.InvokeKeyPress(this.OnD2);
                    break;
                case Keys.D3:
                    handled = this.InvokeKeyPress(this.OnD3);
                    break;
                case Keys.D4:
                    handled = this.InvokeKeyPress(this.OnD4);
                    break;
                case Keys.D5:
                    handled = this.InvokeKeyPress(this.OnD5);
                    break;
                case Keys.D6:
                    handled = this.InvokeKeyPress(this.OnD6);
                    break;
                case Keys.D7:
                    handled = this.InvokeKeyPress(this.OnD7);
                    break;
                case Keys.D8:
                    handled = this.InvokeKeyPress(this.OnD8);
                    break;
                case Keys.D9:
                    handled = this.InvokeKeyPress(this.OnD9);
                    break;
                case Keys.NumPad0:
                    handled = this.InvokeKeyPress(this.OnNumPad0);
                    break;
                case Keys.NumPad1:
                    handled = this.InvokeKeyPress(this.OnNumPad1);
                    break;
                case Keys.NumPad2:
                    handled = this.InvokeKeyPress(this.OnNumPad2);
                    break;
                case Keys.NumPad3:
                    handled = this.InvokeKeyPress(this.OnNumPad3);
                    break;
                case Keys.NumPad4:
                    handled = this.InvokeKeyPress(this.OnNumPad4);
                    break;
                case Keys.NumPad5:
                    handled = this.InvokeKeyPress(this.OnNumPad5);
                    break;
                case Keys.NumPad6:
                    handled = this.InvokeKeyPress(this.OnNumPad6);
                    break;
                case Keys.NumPad7:
                    handled = this.InvokeKeyPress(this.OnNumPad7);
                    break;
                case Keys.NumPad8:
                    handled = this.InvokeKeyPress(this.OnNumPad8);
                    break;
                case Keys.NumPad9:
                    handled = this.InvokeKeyPress(this.OnNumPad9);
                    break;
                default:
                    handled = false;
                    break;
            }

            if (!handled)
            {
                // Control+Z, Control+G and Control+A call their hooks directly on the current
                // thread; the other cases go through Invoke.
                switch (keyData)
                {
                    case Keys.Control | Keys.Z:
                        handled = this.OnCtrlZ();
                        break;
                    case Keys.Control | Keys.G:
                        handled = this.OnCtrlG();
                        break;
                    case Keys.Control | Keys.A:
                        handled = this.OnCtrlA();
                        break;
                    case Keys.F1:
                        handled = this.InvokeHelp();
                        break;
                    case Keys.F2:
                        handled = this.InvokeKeyPress(this.OnF2);
                        break;
                    case Keys.F3:
                        handled = this.InvokeKeyPress(this.OnF3);
                        break;
                    // Plain F4 and Alt+F4 are separate cases because the Alt flag makes them
                    // different keyData values.
                    case Keys.Alt | Keys.F4:
                        handled = this.InvokeKeyPress(this.OnAltF4);
                        break;
                    case Keys.Alt | Keys.F5:
                        handled = this.InvokeKeyPress(this.OnAltF5);
                        break;
                    case Keys.F4:
                        handled = this.InvokeKeyPress(this.OnF4);
                        break;
                    case Keys.F5:
                        handled = this.InvokeKeyPress(this.OnF5);
                        break;
                    case Keys.F6:
                        handled = this.InvokeKeyPress(this.OnF6);
                        break;
                    case Keys.Alt | Keys.F6:
                        handled = this.InvokeKeyPress(this.OnAltF6);
                        break;
                    case Keys.Control | Keys.F1:
                        handled = this.InvokeKeyPress(this.OnCtrlF1);
                        break;
                    case Keys.Control | Keys.F2:
                        handled = this.InvokeKeyPress(this.OnCtrlF2);
                        break;
                    case Keys.Control | Keys.F3:
                        handled = this.InvokeKeyPress(this.OnCtrlF3);
                        break;
                    case Keys.Control | Keys.F4:
                        handled = this.InvokeKeyPress(this.OnCtrlF4);
                        break;
                    case Keys.Control | Keys.F5:
                        handled = this.InvokeKeyPress(this.OnCtrlF5);
                        break;
                    case Keys.Control | Keys.F6:
                        handled = this.InvokeKeyPress(this.OnCtrlF6);
                        break;
                    case Keys.F7:
                        handled = this.InvokeKeyPress(this.OnF7);
                        break;
                    case Keys.F8:
                        handled = this.InvokeKeyPress(this.OnF8);
                        break;
                    case Keys.F9:
                        handled = this.InvokeKeyPress(this.OnF9);
                        break;
                    case Keys.F10:
                        handled = this.InvokeKeyPress(this.OnF10);
                        break;
                    case Keys.F11:
                        handled = this.InvokeKeyPress(this.OnF11);
                        break;
                    case Keys.F12:
                        handled = this.InvokeKeyPress(this.OnF12);
                        break;
                }
            }

            if (!handled)
            {
                handled = base.ProcessCmdKey(ref msg, keyData);
            }

            return handled;
        }

        /// <summary>
        /// Shows a TForm dialog and returns it after it closes, calling DisplayDialog through
        /// Invoke when on a worker thread. Null or empty parameters become null, and the result is
        /// cast to TForm, so the resolved instance must be of that type.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        protected virtual TForm Show<TForm>(params InjectorParameter[] parameters) where TForm : IDialog
        {
            if (this.InvokeRequired)
            {
                // Passing null as the last Invoke argument gives an argument array of the type and
                // a null, which DisplayDialog treats as no parameters.
                return parameters != null && parameters.Any()
                           ? (TForm)this.Invoke(new Func<Type, InjectorParameter[], IDialog>(this.DisplayDialog), typeof(TForm), parameters)
                           : (TForm)this.Invoke(new Func<Type, InjectorParameter[], IDialog>(this.DisplayDialog), typeof(TForm), null);
            }
            
            return
                parameters != null && parameters.Any()
                    ? (TForm)this.DisplayDialog(typeof(TForm), parameters)
                    : (TForm)this.DisplayDialog(typeof(TForm), null);
        }
    }
}
