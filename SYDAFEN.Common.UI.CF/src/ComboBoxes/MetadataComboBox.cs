/*
 * Extends a combo box so that a ControlMetadata object, set through SetMetadata, drives its name,
 * tag, colours, key filtering, tool tip and binding format. Focus handlers record the selected
 * item and text as a baseline. TextChanged then pushes the older values onto the injected undo
 * service, which hands them back through OnUndo. All Bind overloads end in one method that builds
 * the binding with ControlExtension.Bind, applies the metadata format and hooks Format and Parse
 * to convert numeric values. SetMetadata has to run before Bind, since Bind and the binding
 * conversion handlers read Metadata without a null check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Common.UI.Lib;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.ComboBoxes
{
	public class MetadataComboBox : BaseComboBox, IUndoable, IToolOwner, ISectionMember, IBind, IAllowFocus
	{
		#region Constants

		private const int _COMBO_BOX_TIMER_WAIT = 100;
		/// <summary>
		/// Win32 combo box messages sent through SendMessage: one opens or closes the list, the
		/// other asks whether it is open.
		/// </summary>
		private const int _CB_SHOW_DROP_DOWN = 0x14F;
		private const int _CB_GET_DROPPED_STATE = 0x157;
		public const string _TEXT = "Text";
		public const string SELECTED_VALUE = "SelectedValue";

		#endregion

		#region Fields
		protected readonly IToolTipChange _ToolTip;
		protected readonly IWaitCursor _WaitCursor;
		private bool _allowFocus = true;
		protected Binding _Binding;
		/// <summary>
		/// Key-down arguments kept for the deferred key-up call that OnKeyPress queues.
		/// </summary>
		private KeyEventArgs _keyDownArgs;
		protected IAsyncResult _OnMetadataControlKeyUpResult;
		private IUndo _undo;
		private object _undoItem;
		private string _undoText;
		/// <summary>
		/// True while OnUndo restores a value, so the TextChanged it raises pushes no new undo
		/// entry.
		/// </summary>
		private bool _undoing;

		/// <summary>
		/// Dropped-down state captured at key down; OnKeyPress reads it to decide how to treat
		/// character 0x20.
		/// </summary>
		private bool _wasDroppedDown;
		#endregion Fields

		#region Construction and Destruction

		public MetadataComboBox()
		{
			// A resolution failure is logged and not rethrown, so the control can still be
			// constructed.
			try
			{
				_ToolTip = Injector.Resolve<IToolTipChange>() ;
				_WaitCursor = Injector.Resolve<IWaitCursor>();
			}
			catch (Exception e)
			{
				Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetadataComboBox in Constructor", e);
			}

			GotFocus += OnGotFocus;
			LostFocus += OnLostFocus;
			TextChanged += OnTextChanged;
			
			if (DropDownStyle != ComboBoxStyle.DropDownList)
			{
				KeyPress += OnKeyPress;
				KeyDown += OnKeyDown;
				KeyUp += OnKeyUp;
				KeyDown += OnKeyDown;
			}
			EnabledChanged += OnEnabled;
		}

		#endregion Construction and Destruction
		public virtual bool OnCtrlPeriodKey()
		{
			return this.HandleDefaultValueKey(Metadata);
		}

		public bool AllowFocus
		{
			get { return _allowFocus; }
			set { _allowFocus = value; }
		}

		public string FormattedString
		{
			get { return Text.FormattedString(Metadata); }
		}

		public bool HasTool
		{
			get { return false; }
		}

		public bool IsBound { get; set; }

		public int? Section
		{
			get
			{
				if (Metadata != null)
				{
					return Metadata.Section;
				}
				return null;
			}
		}

		/// <summary>
		/// Resolved on first use and cached in _undo.
		/// </summary>
		protected IUndo Undo
		{
			get
			{
				return _undo ?? (_undo = Injector.Resolve<IUndo>());
			}
		}

		#region	Methods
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

		/// <summary>
		/// For numeric metadata the bound value is shown through FormattedString with the
		/// metadata's settings, and null shows as an empty string; non-numeric values pass through
		/// unchanged.
		/// </summary>
		protected virtual void OnBindingFormat(object sender, ConvertEventArgs e)
		{
			if (Metadata.NumericType.HasValue)
			{
				e.Value = e.Value != null ? e.Value.ToString().FormattedString(Metadata) : String.Empty;
			}
		}

		/// <summary>
		/// Turns the edited text back into the property's numeric type. Nullable targets take null
		/// for an empty string, so "" to int? gives null, while "" to int makes Convert throw. Any
		/// exception here, including the one for an unlisted type, is swallowed and e.Value keeps
		/// its incoming value.
		/// </summary>
		protected virtual void OnBindingParse(object sender, ConvertEventArgs e)
		{
			if (Metadata.NumericType.HasValue)
			{
				try
				{
					var val = e.Value.ToString();
					if (e.DesiredType == typeof(int))
					{
						e.Value = Convert.ToInt32(val);
					}
					else if (e.DesiredType == typeof(int?))
					{
						e.Value = !String.IsNullOrEmpty(val) ? (int?)Convert.ToInt32(val) : null;
					}
					else if (e.DesiredType == typeof(float))
					{
						e.Value = Convert.ToSingle(val);
					}
					else if (e.DesiredType == typeof(float?))
					{
						e.Value = !String.IsNullOrEmpty(val) ? (float?)Convert.ToSingle(val) : null;
					}
					else if (e.DesiredType == typeof(double))
					{
						e.Value = Convert.ToDouble(val);
					}
					else if (e.DesiredType == typeof(double?))
					{
						e.Value = !String.IsNullOrEmpty(val) ? (double?)Convert.ToDouble(val) : null;
					}
					else if (e.DesiredType == typeof(decimal))
					{
						e.Value = Convert.ToDecimal(val);
					}
					else if (e.DesiredType == typeof(decimal?))
					{
						e.Value = !String.IsNullOrEmpty(val) ? (decimal?)Convert.ToDecimal(val) : null;
					}
					else if (e.DesiredType == typeof(Int16))
					{
						e.Value = Convert.ToInt16(val);
					}
					else if (e.DesiredType == typeof(Int16?))
					{
						e.Value = !String.IsNullOrEmpty(val) ? (Int16?)Convert.ToInt16(val) : null;
					}
					else
					{
						throw new Exception("A numeric type is not defined in MetadataComboBox OnBindingParse.");
					}
				}
				catch
				{
					//Just eat it and let the Validation framework take care of it.
				}
			}
		}

		/// <summary>
		/// Keeps colours in step with Enabled: metadata colours when enabled, theme disabled
		/// colours otherwise; nothing changes before metadata is set.
		/// </summary>
		protected virtual void OnEnabled(object sender, EventArgs e)
		{
			if (Metadata != null)
			{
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

		/// <summary>
		/// Records the selected item and text as the undo baseline, then shows the metadata tool
		/// tip or clears it, marks this control's section as current and applies focus colours.
		/// With AllowFocus false nothing happens, and OnTextChanged also skips undo recording.
		/// </summary>
		protected override void OnGotFocus(object sender, EventArgs e)
		{
			if (AllowFocus)
			{
				_WaitCursor.Default();
				_undoItem = SelectedItem;
				_undoText = Text;
				if (Metadata != null)
				{
					if (Metadata.ToolTip != null)
					{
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
		}

		protected virtual void OnKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl with the keypad decimal key or key code 190 runs the default-value handler,
			// whose result decides whether the key counts as handled.
			if (e.Control && (e.KeyValue == (int)Keys.Decimal || e.KeyValue == 190))
			{
				e.Handled = OnCtrlPeriodKey();
			}

			_wasDroppedDown = IsDroppedDown;
			// Only unhandled key downs are stored for the deferred key-up call.
			if (!e.Handled)
				_keyDownArgs = e;
		}

		protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			// Skipped when the key is already handled or KeyCharHasDefaultValue reports true for
			// it.
			if (!e.Handled && !ControlExtension.KeyCharHasDefaultValue(e.KeyChar, Metadata, Text))
			{
				// Character 0x20 gets metadata key-press handling only when the list was open at
				// key down.
				if (_wasDroppedDown || e.KeyChar != 0x20)
				{
					e.OnMetadataControlKeyPress(Metadata);
				}
				if (!e.Handled)
				{
					// BeginInvoke queues the key-up handling with the stored key-down arguments,
					// so it runs after the current key press has finished being processed.
					_OnMetadataControlKeyUpResult = BeginInvoke((Action)(() => _keyDownArgs.OnMetadataControlKeyUp(this, Metadata)));
				}
			}
		}

		protected virtual void OnKeyUp(object sender, KeyEventArgs e)
		{
			if (DropDownStyle != ComboBoxStyle.DropDownList)
			{
				e.OnMetadataControlKeyUp(this, Metadata);
			}
		}

		/// <summary>
		/// Clearing the baseline stops text changes made without focus, such as those from the
		/// binding, from being pushed as undo entries.
		/// </summary>
		protected override void OnLostFocus(object sender, EventArgs e)
		{
			_undoItem = null;
			_undoText = null;
			if (Metadata != null)
			{
				BackColor = Metadata.BackColor;
				ForeColor = Metadata.ForeColor;
			}
		}

		/// <summary>
		/// Undo entries are recorded only for a bound control that allows focus. The first change
		/// after focus pushes the old selected item and then the old text; later changes push just
		/// the previous text. Example: focus on text "A" with item X, then typing "B" pushes X and
		/// "A" and the baseline becomes "AB". Typing "C" then pushes only "AB".
		/// </summary>
		protected virtual void OnTextChanged(object sender, EventArgs eventArgs)
		{
			if (IsBound && AllowFocus)
			{
				if (Enabled)
				{
					if (Metadata != null)
					{
						if (Metadata.ToolTip != null)
						{
							_ToolTip.Set(Metadata.ToolTip.Text(Text, this));
						}
					}
				}
				if (!_undoing && _undoText != null && _undoText != Text)
				{
					if (_undoItem != null)
					{
						Undo.Push(new UndoData { Undo = this, Value = _undoItem });
						_undoItem = null;
					}
					Undo.Push(new UndoData { Undo = this, Value = _undoText });
					_undoText = Text;
				}
			}
		}

		/// <summary>
		/// Strings are restored as Text and anything else as SelectedItem, so an item that is
		/// itself a string comes back through Text. _undoing stays set through the change and Focus
		/// so the resulting TextChanged records nothing.
		/// </summary>
		public void OnUndo(ControlData data)
		{
			_undoing = true;
			var txt = data.Value as string;
			if (txt != null)
			{
				Text = txt;
			}
			else
			{
				SelectedItem = data.Value;
			}
			Focus();
			_undoing = false;
		}

		/// <summary>
		/// Tag and name are copied only when non-empty, and Enabled needs the metadata to be
		/// enabled and not ReadOnly. A CharType of Numeric gives digits only; otherwise a lookup
		/// source or the Upper flag forces upper case. With no CharType, only the two listed
		/// numeric types get NumbersOnly.
		/// </summary>
		public virtual void SetMetadata(ControlMetadata metadata)
		{
			Metadata = metadata;
			if (!String.IsNullOrEmpty(metadata.Tag))
			{
				Tag = metadata.Tag;
			}
			if (!String.IsNullOrEmpty(metadata.Name))
			{
				Name = metadata.Name;
			}
			// Changing Enabled can raise EnabledChanged, whose handler sets colours as well; the
			// block below sets them either way.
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
			if (metadata.CharType != null)
			{
				if (metadata.CharType == CharType.Numeric)
				{
					this.NumbersOnly();
				}
				else if (!String.IsNullOrEmpty(metadata.LookupSource) || (metadata.CharType & CharType.Upper) == CharType.Upper)
				{
					this.ForceUpper();
				}
			}
            else if (metadata.NumericType != null)
			{
                if (metadata.NumericType == Utility.Numerics.Numeric.SByteNullable || metadata.NumericType == Utility.Numerics.Numeric.StringAngleMinutesNullable)
				{
					this.NumbersOnly();
				}
			}
			Visible = metadata.IsVisible.IsNullableTrue();
		}

		/// <summary>
		/// Asks the native combo box for its dropped state; nonzero means the list is open.
		/// </summary>
		public bool IsDroppedDown
		{
			get
			{
				int dropped = Win32Api.SendMessage(Handle, _CB_GET_DROPPED_STATE, 0, 0);
				return (dropped != 0);
			}
		}

		/// <summary>
		/// Sends the show message only when the requested state differs from the current one. For
		/// example, drop true while closed sends 1, and drop false while open sends 0; otherwise
		/// nothing is sent.
		/// </summary>
		public void ShowDropDown(bool drop)
		{
			bool isDropped = IsDroppedDown;
			bool doClick = (drop && !isDropped) || (!drop && isDropped);
			if (doClick)
			{
				int f = (drop) ? 1 : 0;
				Win32Api.SendMessage(Handle, _CB_SHOW_DROP_DOWN, f, 0);
			}
		}

		#endregion Methods

		#region Interface Implementation - IBind

		/// <summary>
		/// The shorter overloads default to formatting enabled, OnPropertyChanged updates, an
		/// empty-string null value, Metadata.Property as the data member and BindingControlProperty
		/// as the control property. A non-empty metadata format string is applied before the Format
		/// and Parse handlers are attached.
		/// </summary>
		public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
		{
			var binding = ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue);
			if (!String.IsNullOrEmpty(Metadata.Format))
			{
				binding.FormatString = Metadata.Format;
			}
			AttachHandlers(binding);
			IsBound = true;
		}

		public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue)
		{
			Bind(controlProperty, bindingSource, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue);
		}

		public virtual void Bind(string controlProperty, object bindingSource, string dataProperty)
		{
			Bind(controlProperty, bindingSource, dataProperty, DefaultBindingNullValue);
		}

		public virtual void Bind(object bindingSource, string dataProperty, object nullValue)
		{
			Bind(_TEXT, bindingSource, dataProperty, nullValue);
		}

		public virtual void Bind(object bindingSource, string dataProperty)
		{
			Bind(bindingSource, dataProperty, DefaultBindingNullValue);
		}

		public virtual void Bind(string controlProperty, object bindingSource, object nullValue)
		{
			Bind(controlProperty, bindingSource, Metadata.Property, nullValue);
		}

		public virtual void Bind(string controlProperty, object bindingSource)
		{
			Bind(controlProperty, bindingSource, Metadata.Property, (object)DefaultBindingNullValue);
		}

		public virtual void Bind(object bindingSource)
		{
			Bind(BindingControlProperty, bindingSource);
		}

		public virtual void Bind(object bindingSource, object nullValue)
		{
			Bind(BindingControlProperty, bindingSource, nullValue);
		}

		/// <summary>
		/// SelectedValue when the metadata asks for code/description display, otherwise Text.
		/// </summary>
		private string BindingControlProperty
		{
			get { return Metadata.UseCodeDescriptionForDisplay.IsTrue() ? SELECTED_VALUE : _TEXT; }
		}

		public ControlMetadata Metadata { get; private set; }

		/// <summary>
		/// Removes all data bindings and marks the control unbound, which also stops TextChanged
		/// from recording undo entries.
		/// </summary>
		public void UnBind()
		{
			DataBindings.Clear();
			IsBound = false;
		}
		#endregion Interface Implementation - IBind

		private static readonly object DefaultBindingNullValue = String.Empty;
	}
}
