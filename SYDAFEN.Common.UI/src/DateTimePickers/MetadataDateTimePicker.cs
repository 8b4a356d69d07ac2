/*
 * Date picker driven by control metadata for colours, enabled state, visibility and tooltip, with
 * undo entries, data binding on its Value, and a key shortcut that opens the calendar. While focus
 * is allowed and held, the displayed text is kept as an undo baseline; each value change that
 * alters the text pushes the old text to the undo service, and OnUndo writes a stored text back
 * with recording off. Pressing Enter while the calendar is closed starts a short timer whose tick
 * opens the calendar by sending a key message to the control. SetMetadata must come before members
 * that read Metadata, including HasTool and OnValueChanged.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Lib;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
namespace SYDAFEN.Common.UI.DateTimePickers
{
	public class MetadataDateTimePicker : BaseDateTimePicker, IUndoable, IToolOwner, ISectionMember, IBind, IAllowFocus
	{
		private const string _DEFAULT_CONTROL_PROPERTY = "Value";
		/// <summary>
		/// Passed as the binding's null value by the overloads that take none.
		/// </summary>
		private static readonly object _DefaultBindingNullValue = string.Empty;
		protected readonly IToolTipChange _ToolTip;
		protected readonly IWaitCursor _WaitCursor;
		private const int _WM_SYS_KEY_DOWN = 0x0104;
		protected Binding _Binding;
		/// <summary>
		/// True between DropDown and CloseUp; Enter presses while it is set do not arm the timer.
		/// </summary>
		private bool _calendarIsDown;
		private bool _allowFocus = true;
		private IUndo _undo;
		private bool _undoing;
		/// <summary>
		/// Created on the first qualifying Enter key-up and reused afterwards.
		/// </summary>
		private Timer _oneShot;
		/// <summary>
		/// Text displayed when focus was gained; null while unfocused or when focus is not allowed.
		/// OnValueChanged compares it as a string.
		/// </summary>
		private object _undoValue;
		public bool AllowFocus
		{
			get => _allowFocus;
			// Unlike the check box, this leaves Visible alone; it only gates the focus and
			// value-change handlers.
			set
			{
				_allowFocus = value;
			}
		}

		public MetadataDateTimePicker()
		{
			//Safe for current initialization layout and DI
			//https://msdn.microsoft.com/en-us/library/9kyw7544.aspx
			try
			{
				_ToolTip = Injector.Resolve<IToolTipChange>();
				_WaitCursor = Injector.Resolve<IWaitCursor>();
				// Format and MaxDate are set inside the try, so if a resolution throws they keep
				// the control's defaults.
				Format = DateTimePickerFormat.Long;
				// Should hava a limitation of the max number of years for maxDate
				// On new user settings, this.MaxDate.Year has gone past 10,000 and exceeded 
				// MaxDate range limitation of .Net Framework
				MaxDate = DateTime.Now + new TimeSpan(365, 0, 0, 0);
			}
			catch (Exception e)
			{
				Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetadataDateTimePicker in Constructor", e);
			}
			EnabledChanged += OnEnabled;
			KeyDown += OnKeyDown;
			KeyUp += OnKeyUp;
			ValueChanged += OnValueChanged;
			DropDown += OnDropDown;
			CloseUp += OnCloseUp;
		}

		/// <summary>
		/// Metadata is dereferenced without a check, so SetMetadata must have run.
		/// </summary>
		public bool HasTool => this.Metadata.HasTool;

		public bool IsBound
		{
			get;
			private set;
		}

		public ControlMetadata Metadata
		{
			get;
			private set;
		}

		public int? Section => Metadata?.Section;

		protected IUndo Undo
		{
			get
			{
				if (_undo == null)
				{
					_undo = Injector.Resolve<IUndo>();
				}
				return _undo;
			}
		}

		public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
		{
			// The handlers go on before the binding is added, so the first value it shows passes through them too.
			_Binding = ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue, OnBindingFormat, OnBindingParse, OnBindingComplete);
			IsBound = true;
		}
		public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue)
		{
			Bind(controlProperty, bindingSource, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue);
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

		public bool DisplayCalendar()
		{
			// Sends a system key-down for the Down arrow to the picker's own window, the Alt+Down
			// keystroke a date picker answers by opening its calendar. The result is always true.
			Win32Api.SendMessage(Handle, _WM_SYS_KEY_DOWN, (int)Keys.Down, 0);
			return true;
		}

		protected virtual void OnBindingComplete(object sender, BindingCompleteEventArgs e)
		{
			//Derived classes can implement their behavior here
		}

		/// <summary>
		/// A date with no value leaves the picker showing its own date and writes nothing back, as .NET's
		/// binding does; Mono's would show it as DateTime.MinValue, which is below MinDate.
		/// </summary>
		protected virtual void OnBindingFormat(object sender, ConvertEventArgs e)
		{
			// For example, a null value for a DateTime target is replaced with the current Value,
			// so the display stays as it is; actual DateTime values pass through.
			if (e.DesiredType == typeof(DateTime) && !(e.Value is DateTime))
				e.Value = Value;
		}

		/// <summary>
		/// Nothing is converted on the way back; the picker's value is written as it is.
		/// </summary>
		protected virtual void OnBindingParse(object sender, ConvertEventArgs e)
		{
		}
		public virtual bool OnCtrlPeriodKey()
		{
			return this.HandleDefaultValueKey(Metadata);
		}

		protected virtual void OnEnabled(object sender, EventArgs e)
		{
			if (Metadata != null)
			{
				// Disabling uses the disabled theme colours here, whereas the check box uses the
				// read-only back colour.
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
			}
		}
		protected override void OnGotFocus(object sender, EventArgs e)
		{
			// With AllowFocus false nothing runs, so no baseline is taken and value changes during
			// that focus are not recorded for undo.
			if (AllowFocus)
			{
				// The baseline is the displayed text, not Value; OnUndo assigns it back through
				// Text.
				_undoValue = Text;
				_WaitCursor.Default();
				if (Metadata != null)
				{
					if (Metadata.ToolTip != null)
					{
						// sender is this picker, since the handler is subscribed to its own event.
						_ToolTip.Set(Metadata.ToolTip.Text(((DateTimePicker)sender).Value, sender));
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
				//"." or ">"
				if (e.KeyCodeValue() == 190 || e.KeyCodeValue() == 110)
				{
					e.Handled = OnCtrlPeriodKey();
				}
			}
		}

		protected override void OnLostFocus(object sender, EventArgs e)
		{
			_undoValue = null;
			// Calls the base handler explicitly, unlike OnGotFocus, which skips it, so the base saved no
			// colours: it runs first, and the metadata colours replace the empty ones it restores.
			base.OnLostFocus(sender, e);
			if (Metadata != null)
			{
				BackColor = Metadata.BackColor;
				ForeColor = Metadata.ForeColor;
			}
		}

		public void OnUndo(ControlData data)
		{
			_undoing = true;
			// The cast holds because pushed values come from _undoValue, which only ever holds
			// Text strings.
			Text = (string)data.Value;
			Focus();
			_undoing = false;
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			// Metadata must be set before the value changes, since its ToolTip is read here.
			if (AllowFocus && Metadata.ToolTip != null)
			{
				_ToolTip.Set(Metadata.ToolTip.Text(Value, sender));
			}

			// Text is compared rather than Value, so with the Long format set in the constructor a
			// change to the time of day alone leaves the text equal and pushes nothing. Example:
			// with baseline text A, a new value shown as B pushes A and makes B the baseline.
			if (_undoValue != null && (string)_undoValue != Text && !_undoing)
			{
				Undo.Push(new UndoData { Undo = this, Value = _undoValue });
				_undoValue = Text;
			}
		}

		public void SetMetadata(ControlMetadata metadata)
		{
			Metadata = metadata;
			if (!string.IsNullOrEmpty(metadata.Tag))
			{
				Tag = metadata.Tag;
			}
			if (!string.IsNullOrEmpty(metadata.Name))
			{
				Name = metadata.Name;
			}
			// Read-only metadata disables the picker; Metadata is already assigned, so the
			// EnabledChanged handler this may raise can read it.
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

		public void UnBind()
		{
			this.ClearBindings();
			IsBound = false;
		}

		private void OnKeyUp(object sender, KeyEventArgs e)
		{
			if (!_calendarIsDown && e.KeyCode == Keys.Return)
			{
				if (_oneShot == null)
				{
					InitOneShot();
				}
				// Disabling then enabling restarts the 250 ms countdown, so pressing Enter again
				// within it delays the calendar rather than opening it twice.
				_oneShot.Enabled = false;
				_oneShot.Enabled = true;
			}
		}

		private void InitOneShot()
		{
			_oneShot = new Timer { Interval = 250 };
			_oneShot.Tick += (snder, args) =>
			{
				// The timer stops itself on its first tick, so each arming opens the calendar
				// once.
				_oneShot.Enabled = false;
				DisplayCalendar();
			};
		}

		private void OnCloseUp(object sender, EventArgs e)
		{
			_calendarIsDown = false;
		}

		private void OnDropDown(object sender, EventArgs e)
		{
			_calendarIsDown = true;
		}
	}
}
