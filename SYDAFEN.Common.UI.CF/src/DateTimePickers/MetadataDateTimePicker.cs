/*
 * A date picker that takes its colours, name, tag, visibility and enabled state from
 * ControlMetadata given to SetMetadata, and binds to a data source through the Bind overloads.
 * Every overload ends in one of two calls to ControlExtension.Bind, with the control property
 * defaulting to "Value", the data property to Metadata.Property and the null value to an empty
 * string; the returned Binding's events go to virtual handlers that do nothing here. Gaining focus
 * records the current text as the undo baseline and sets the tool tip, and each later value change
 * pushes the old text onto the undo stack. SetMetadata must run before a value change while
 * AllowFocus is true and before any overload that reads Metadata.Property.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Lib;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.UI.Validation;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.UI.Core;

namespace SYDAFEN.Common.UI.DateTimePickers
{
    public class MetadataDateTimePicker : BaseDateTimePicker, IUndoable, IToolOwner, IBind, IAllowFocus, ISectionMember
    {
        private const string _DEFAULT_CONTROL_PROPERTY = "Value";
        /// <summary>
        /// Win32 WM_SYSKEYDOWN; DisplayCalendar sends it with key code 40, the down-arrow virtual
        /// key, which works as Alt+Down to open the drop-down calendar.
        /// </summary>
        private const int _WM_SYS_KEY_DOWN = 0x0104;

        /// <summary>
        /// Null value passed by the overloads that take none.
        /// </summary>
        private static readonly object _DefaultBindingNullValue = string.Empty;

        protected readonly IToolTipChange _ToolTip;
        protected readonly IWaitCursor _WaitCursor;

        protected Binding _Binding;
		private bool _allowFocus = true;

        public MetadataDateTimePicker()
        {
            // If either Resolve throws, the warning is logged and the rest of the try block is
            // skipped, so Format and MaxDate keep their defaults.
            try
            {
                _ToolTip = Injector.Resolve<IToolTipChange>();
                _WaitCursor = Injector.Resolve<IWaitCursor>();
                Format = DateTimePickerFormat.Long;
                // The latest selectable date is one year after the moment of construction.
                MaxDate = DateTime.Now + new TimeSpan(365, 0, 0, 0);
            }
            catch (Exception e)
            {
                Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetadataDateTimePicker in Constructor", e);
            }

            // Attached outside the try, so these handlers are wired even when resolution fails.
            EnabledChanged += OnEnabled;
            KeyDown += OnKeyDown;
            ValueChanged += OnValueChanged;
        }

        #region IBind Members

        /// <summary>
        /// The only overload that passes the formatting flag and update mode through; the other
        /// path fixes them to true and OnPropertyChanged.
        /// </summary>
        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
        {
            AttachHandlers(ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue));
            IsBound = true;
        }

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue)
        {
            AttachHandlers(ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue));
            IsBound = true;
        }

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty)
        {
            Bind(controlProperty, bindingSource, dataProperty, _DefaultBindingNullValue);
        }

        public virtual void Bind(object bindingSource, string dataProperty, object nullValue)
        {
            Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, dataProperty, nullValue);
        }

        public virtual void Bind(object bindingSource, string dataProperty)
        {
            Bind(bindingSource, dataProperty, _DefaultBindingNullValue);
        }

        /// <summary>
        /// Example chain: Bind(source) calls Bind("Value", source), which calls Bind("Value",
        /// source, Metadata.Property, "") and reaches ControlExtension.Bind with formatting on and
        /// OnPropertyChanged.
        /// </summary>
        public virtual void Bind(string controlProperty, object bindingSource, object nullValue)
        {
            Bind(controlProperty, bindingSource, Metadata.Property, nullValue);
        }

        public virtual void Bind(string controlProperty, object bindingSource)
        {
            Bind(controlProperty, bindingSource, Metadata.Property, _DefaultBindingNullValue);
        }

        public virtual void Bind(object bindingSource)
        {
            Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource);
        }

        public virtual void Bind(object bindingSource, object nullValue)
        {
            Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, nullValue);
        }

        /// <summary>
        /// Clears every entry in DataBindings, including any added outside the Bind overloads.
        /// </summary>
        public void UnBind()
        {
            DataBindings.Clear();
            IsBound = false;
        }

        public bool IsBound { get; private set; }

        #endregion

        #region IToolOwner Members

        public bool HasTool
        {
            get { return Metadata.HasTool; }
        }

        public bool DisplayCalendar()
        {
            Win32Api.SendMessage(Handle, _WM_SYS_KEY_DOWN, 40, 0);
            // Returns true whatever the message send did.
            return true;
        }

        #endregion

		#region IAllowFocus Members

		public bool AllowFocus
		{
			get { return _allowFocus; }
			set { _allowFocus = value; }
		}

		#endregion

        #region IMetadata

        public ControlMetadata Metadata { get; private set; }

        #endregion

        #region IUndoable Members

        private bool _undoing;
        private object _undoValue;

        /// <summary>
        /// The _undoing flag is raised around the Text assignment so that the ValueChanged it fires
        /// pushes no new undo entry; data.Value must hold a string.
        /// </summary>
        public void OnUndo(ControlData data)
        {
            _undoing = true;
            Text = (string)data.Value;
            Focus();
            _undoing = false;
        }

        #endregion

        #region Helpers

        protected IUndo Undo
        {
            // Resolved on first use and cached in _undo.
            get { return _undo ?? (_undo = Injector.Resolve<IUndo>()); }
        }

        #endregion

        #region Event aggregate resolvers

        private IUndo _undo;

        #endregion

        #region Operations

        /// <summary>
        /// Keeps the latest binding in _Binding; each Bind call adds and hooks another binding.
        /// </summary>
        private void AttachHandlers(Binding binding)
        {
            _Binding = binding;
            binding.BindingComplete += OnBindingComplete;
            binding.Format += OnBindingFormat;
            binding.Parse += OnBindingParse;
        }

        protected virtual void OnBindingComplete(object sender, BindingCompleteEventArgs e)
        {
        }

        protected virtual void OnBindingFormat(object sender, ConvertEventArgs e)
        {
        }

        protected virtual void OnBindingParse(object sender, ConvertEventArgs e)
        {
        }

        /// <summary>
        /// The result becomes e.Handled in OnKeyDown.
        /// </summary>
        public virtual bool OnCtrlPeriodKey()
        {
            return this.HandleDefaultValueKey(Metadata);
        } 

        protected virtual void OnEnabled(object sender, EventArgs e)
        {
            // Before SetMetadata has run, changing Enabled leaves the colours unchanged.
            if (Metadata != null)
            {
                if(Enabled)
                {
                    BackColor = Metadata.BackColor;
                    ForeColor = Metadata.ForeColor;
                }
                else
                {
                    BackColor = Theme.DisabledBackColor;
                    ForeColor = Theme.DisabledForeColor;
                }
            }
        }

        protected override void OnGotFocus(object sender, EventArgs e)
        {
	        // With AllowFocus false nothing here runs, and the base handler is never called either
	        // way, so the base never saves colours.
	        if (AllowFocus)
	        {
		        // The text on entry is the undo baseline; while it is null, before focus and after
		        // losing it, OnValueChanged records nothing.
		        _undoValue = Text;
		        _WaitCursor.Default();
		        if (Metadata != null)
		        {
			        if (Metadata.ToolTip != null)
			        {
				        _ToolTip.Set(Metadata.ToolTip.Text(((DateTimePicker) sender).Value, sender));
			        }
			        else
			        {
				        _ToolTip.Clear();
			        }
			        this.SetContainersCurrentSection();
			        BackColor = Theme.FocusBackColor;
			        ForeColor = Theme.FocusForeColor;
		        }
	        }
        }

        protected virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyValue)
                {
                    // Ctrl with the main-keyboard period or the keypad decimal point applies the
                    // default value.
                    case 190: // period
                    case 110: // decimal point
                        e.Handled = OnCtrlPeriodKey();
                        break;
                }
            }
        }

        protected override void OnLostFocus(object sender, EventArgs e)
        {
            _undoValue = null;

            // The base saved no colours, as OnGotFocus skips it, so it runs first and the metadata
            // colours replace the empty ones it restores.
            base.OnLostFocus(sender, e);

            if (Metadata != null)
            {
                BackColor = Metadata.BackColor;
                ForeColor = Metadata.ForeColor;
            }
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
	        if (AllowFocus && Metadata.ToolTip != null)
	        {
		        _ToolTip.Set(Metadata.ToolTip.Text(Value, sender));
	        }

	        // Example: gaining focus with text "1 May" and changing to "2 May" pushes an entry
	        // holding "1 May", and "2 May" becomes the new baseline.
	        if ((_undoValue != null) && ((string)_undoValue != Text) && !_undoing)
            {
                Undo.Push(new UndoData {Undo = this, Value = _undoValue});
                _undoValue = Text;
            }
        }

        /// <summary>
        /// Sets the Metadata.
        /// </summary>
        /// <param name="metadata">The Metadata.</param>
        public void SetMetadata(ControlMetadata metadata)
        {
            // metadata must not be null; an empty Tag or Name in it leaves the control's current
            // one in place.
            Metadata = metadata;

            if (!string.IsNullOrEmpty(metadata.Tag))
            {
                Tag = metadata.Tag;
            }

            if (!string.IsNullOrEmpty(metadata.Name))
            {
                Name = metadata.Name;
            }

            // Read-only metadata disables the control even when Enabled is true.
            Enabled = Metadata.Enabled && !Metadata.ReadOnly;

            if (Enabled)
            {
                BackColor = Metadata.BackColor;
                ForeColor = Metadata.ForeColor;
            }
            else
            {
                BackColor = Theme.DisabledBackColor;
                ForeColor = Theme.DisabledForeColor;
            }

            Visible = Metadata.IsVisible.IsNullableTrue();
        }

        public Nullable<int> Section
        {
            get
            {
                // Null until SetMetadata has run.
                return Metadata == null? null : Metadata.Section;
            }
        }

        #endregion
    }
}
