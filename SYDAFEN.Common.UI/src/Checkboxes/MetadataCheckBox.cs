/*
 * Extends the focus-colouring check box with metadata-driven label, colours, visibility and
 * tooltip, with undo entries, and with data binding between its CheckState and a source property.
 * SetMetadata is expected before any member that reads Metadata, and the Bind overloads that take
 * no data property read Metadata.Property. While focused, the control keeps a baseline of its
 * checked state; each change away from it is pushed to the undo service with the old value, and
 * OnUndo restores a value with recording switched off. The overridden focus handlers replace the
 * base class's colour save and restore with theme and metadata colours.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
namespace SYDAFEN.Common.UI.Checkboxes
{
	public class MetadataCheckBox : BaseCheckBox, IUndoable, IToolOwner, ISectionMember, IBind
	{
		private const string _DEFAULT_CONTROL_PROPERTY = "CheckState";
		/// <summary>
		/// Passed as the binding's null value by the overloads that take none.
		/// </summary>
		private static readonly object _DefaultBindingNullValue = false;
		protected readonly IToolTipChange _ToolTip;
		protected readonly IWaitCursor _WaitCursor;
		protected Binding _Binding;
		private bool _allowFocus = true;
		private IUndo _undo;
		/// <summary>
		/// Checked state recorded at focus and null while unfocused; OnCheckedStateChanged records
		/// undo entries only while it has a value.
		/// </summary>
		private bool? _undoValue;
		/// <summary>
		/// True while OnUndo sets Checked, so the CheckStateChanged this raises does not push the
		/// restore as a new entry.
		/// </summary>
		private bool _undoing;
		public bool AllowFocus
		{
			get => _allowFocus;
			// Visible follows the new value only when the metadata marks the control visible, so
			// false hides the check box and true shows it again; without metadata, or when
			// metadata hides it, Visible is left alone.
			set
			{
				_allowFocus = value;
				if (Metadata != null && Metadata.IsVisible.IsNullableTrue())
					Visible = value;
			}
		}

		/// <summary>
		/// Always false for a check box, whereas the date picker asks its metadata.
		/// </summary>
		public bool HasTool => false;

		public int? Section => Metadata?.Section;

		protected IUndo Undo
		{
			get
			{
				// Resolved on first use rather than in the constructor, and kept afterwards.
				if (_undo == null)
				{
					_undo = Injector.Resolve<IUndo>();
				}
				return _undo;
			}
		}

		public MetadataCheckBox()
		{
			//Safe for current initialization layout and DI
			//https://msdn.microsoft.com/en-us/library/9kyw7544.aspx
			try
			{
				// If a resolution throws, the warning is logged and any field not yet assigned
				// stays null; the event subscriptions below still run.
				_ToolTip = Injector.Resolve<IToolTipChange>();
				_WaitCursor = Injector.Resolve<IWaitCursor>();
			}
			catch (Exception e)
			{
				Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetadataCheckBox in Constructor", e);
			}
			CheckStateChanged += OnCheckedStateChanged;
			EnabledChanged += OnEnabled;
			KeyDown += OnKeyDown;
		}
		
		protected virtual void OnBindingComplete(object sender, BindingCompleteEventArgs e)
		{
			//Derived classes can implement their behavior here
		}

		/// <summary>
		/// A bool is shown as a CheckState, and read back below: .NET's binding converts the two itself,
		/// Mono's does not.
		/// </summary>
		protected virtual void OnBindingFormat(object sender, ConvertEventArgs e)
		{
			// For example, true becomes Checked and false becomes Unchecked; null and values of
			// other types pass through unchanged.
			if (e.Value is bool && e.DesiredType == typeof(CheckState))
				e.Value = (bool)e.Value ? CheckState.Checked : CheckState.Unchecked;
		}

		protected virtual void OnBindingParse(object sender, ConvertEventArgs e)
		{
			// Checked gives true; Unchecked and Indeterminate both give false, for bool and
			// nullable bool targets alike.
			if (e.Value is CheckState && (e.DesiredType == typeof(bool) || e.DesiredType == typeof(bool?)))
				e.Value = (CheckState)e.Value == CheckState.Checked;
		}
		
		public void ShowTooltip()
		{
			if (Enabled && Metadata != null && Metadata.ToolTip != null)
			{
				// The tooltip text is computed from the checked state, so it is refreshed on each
				// toggle through OnCheckedStateChanged.
				_ToolTip.Set(Metadata.ToolTip.Text(Checked, this));
			}
		}

		protected virtual void OnCheckedStateChanged(object sender, EventArgs eventArgs)
		{
			ShowTooltip();
			// Example: gaining focus while unchecked sets the baseline to false; a click makes
			// Checked true, so an entry holding false is pushed and the baseline becomes true. A
			// second click pushes true in turn. Without focus the baseline is null and nothing is
			// pushed.
			if (_undoValue.HasValue && _undoValue != Checked && !_undoing)
			{
				Undo.Push(new UndoData { Undo = this, Value = _undoValue });
				_undoValue = Checked;
			}
		}

		public virtual bool OnCtrlPeriodKey()
		{
			return this.HandleDefaultValueKey(Metadata);
		}

		protected virtual void OnEnabled(object sender, EventArgs e)
		{
			// Without metadata, enabling or disabling leaves the colours untouched.
			if (Metadata != null)
			{
				if (ForeColor != Metadata.ForeColor)
					ForeColor = Metadata.ForeColor;
				// Keep MetadataCheckBox in sync with it's Metadata only when its Enabled property changes
				BackColor = Enabled ? Metadata.BackColor : Theme.ReadOnlyBackColor;
			}
		}

		/// <summary>
		/// Runs instead of the base handler, which the base constructor subscribed through this
		/// virtual method, and does not call it; so without metadata, gaining focus changes no
		/// colours.
		/// </summary>
		protected override void OnGotFocus(object sender, EventArgs e)
		{
			// The baseline is taken first and even without metadata, so undo recording does not
			// depend on SetMetadata.
			_undoValue = Checked;
			_WaitCursor.Default();
			if (Metadata != null)
			{
				if (Enabled && Metadata.ToolTip != null)
				{
					// Unlike ShowTooltip, which passes the checked state, this computes the text
					// from the label.
					_ToolTip.Set(Metadata.ToolTip.Text(Text, this));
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

		protected virtual void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				//"." or ">"
				if (e.KeyCodeValue() == 190 || e.KeyCodeValue() == 110)
				{
					// The result decides e.Handled, so when it returns false the key still reaches
					// the control's normal handling.
					e.Handled = OnCtrlPeriodKey();
				}
			}
		}

		protected override void OnLostFocus(object sender, EventArgs e)
		{
			// Clear out the undo value so that it won't be pushed as a separate entry.
			_undoValue = null;
			if (Metadata != null)
			{
				// Colours return to the metadata values, not to whatever was current before focus.
				BackColor = Metadata.BackColor;
				ForeColor = Metadata.ForeColor;
			}
		}

		public virtual void OnUndo(ControlData data)
		{
			// The flag keeps the Checked change below from pushing a new entry. The cast holds
			// because pushed values are non-null bool? values, which box as bool. If focus moves
			// here, OnGotFocus takes the restored state as the new baseline.
			_undoing = true;
			Checked = (bool)data.Value;
			this.Focus();
			_undoing = false;
		}
		  
		public void SetMetadata(ControlMetadata metadata)
		{
			// Metadata is assigned first because setting Enabled below can raise EnabledChanged,
			// whose handler reads it; the colours set after that then override what the handler
			// chose.
			Metadata = metadata;
			Text = Metadata.Label;
			// Tag and Name keep their existing values when the metadata leaves them empty.
			if (!string.IsNullOrEmpty(metadata.Tag))
			{
				Tag = metadata.Tag;
			}
			if (!string.IsNullOrEmpty(metadata.Name))
			{
				Name = metadata.Name;
			}
			// Read-only metadata disables the control as well.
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
			Visible = metadata.IsVisible.IsNullableTrue();
		}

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

		/// <summary>
		/// Every overload ends here, with defaults filled in along the way: formatting on, update
		/// on property change, the CheckState property, and false as the null value.
		/// </summary>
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
			// Overloads without a data property take it from Metadata.Property, so SetMetadata
			// must have run first.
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

		public void UnBind()
		{
			this.ClearBindings();
			IsBound = false;
		}
	}
}
