/*
 * A text box that is configured from ControlMetadata and bound to data through its Bind overloads.
 * SetMetadata must run before Bind, because every overload reads Metadata. Key events trigger a
 * lookup dialog on Enter, a default value on Ctrl+period, and deferred metadata key handling.
 * Focus and text events drive the tooltip and formatted display. Undo uses _UndoValue as a
 * baseline: it is set on focus, cleared on leaving, and advanced each time an entry is pushed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.Dialogs.Code;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.Textboxes
{
	public class MetadataTextBox : BaseTextBox, IUndoable, IToolOwner, ISectionMember, IBind, IAllowFocus
	{
		#region Constructors

		public MetadataTextBox() 
			: base()
		{
            // The tooltip and wait-cursor services are resolved here, and the event handlers are
            // attached once per instance.
            try
            {
			    this._ToolTip = Injector.Resolve<IToolTipChange>();
			    this._WaitCursor = Injector.Resolve<IWaitCursor>();

			    this.KeyDown += this.OnKeyDown;
			    this.KeyUp += this.OnKeyUp;
			    this.KeyPress += this.OnKeyPress;
			    this.TextChanged += this.OnTextChanged;
			    this.EnabledChanged += this.OnEnabled;
            }
            catch { }
		}

		#endregion

		#region Properties

		public string UndoValue { get { return(this._UndoValue); } }

		public bool AllowFocus
		{
			get { return this._allowFocus; }
			set { this._allowFocus = value; }
		}

		/// <summary>
		/// This is Text formatted by the metadata; ShowFormattedString writes it back into Text.
		/// </summary>
		public string FormattedString { get { return this.Text.FormattedString(this.Metadata); } }

		public bool HasTool
		{
			get { return this.Metadata != null && this.Metadata.HasTool; }
		}

		protected IUndo IUndo 
		{ 
			get { return(this._Undo ?? (this._Undo = Injector.Resolve<IUndo>())); } 
		}

		public int? Section
		{
            get { return (this.Metadata == null) ? (int?)null : this.Metadata.Section; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the most recent binding is kept in _Binding. Each Bind call attaches handlers to
        /// its own new binding.
        /// </summary>
        private void AttachHandlers(Binding binding)
		{
			this._Binding = binding;

			binding.BindingComplete += this.OnBindingComplete;
			binding.Format += this.OnBindingFormat;
			binding.Parse += this.OnBindingParse;
		}

		protected virtual void OnBindingComplete(object sender, BindingCompleteEventArgs e)
		{
            // Formatting is reapplied only when the binding pushes a source value into the
            // control. Writes from the control to the source do not reformat.
            if (e.BindingCompleteContext == BindingCompleteContext.ControlUpdate)
            { 
			    this.SetFormattedString();
            }
		}

		protected virtual void OnBindingFormat(object sender, ConvertEventArgs e)
		{
		}

		protected virtual void OnBindingParse(object sender, ConvertEventArgs e)
		{
		}

		public virtual bool OnCtrlPeriodKey()
		{
			return this.HandleDefaultValueKey(this.Metadata);
		}

		protected virtual void OnEnabled(object sender, EventArgs e)
		{
			// When the box is re-enabled it gets a white background, while SetMetadata uses the
			// metadata back color. Without metadata, the colors are left unchanged.
			if (this.Metadata != null)
			{
				if (this.Enabled)
				{
					this.BackColor = Color.White;
					this.ForeColor = this.Metadata.ForeColor;
				}
				else
				{
					this.BackColor = Theme.DisabledBackColor;
					this.ForeColor = Theme.DisabledForeColor;
				}
			}
		}

		public virtual bool OnEnterKey()
		{
			// Enter opens the lookup only when the metadata has a lookup source and a tool. The
			// CodeDlg is resolved from the lookup source, the filter and the current text.
			// Choosing OK replaces Text, which can push an undo entry.
			bool ret = this.Metadata != null && this.Metadata.LookupSource != null && this.HasTool;
			if (ret)
			{
				CodeDlg codeDlg = Injector.Resolve<CodeDlg>(this.Metadata.LookupSource.IsParameter("lookupSource"),
				this.Metadata.LookupFilter.IsParameter("lookupFilter"), this.Text.IsParameter("initialCode"));

				codeDlg.ShowDialog();
				if (codeDlg.DialogResult == DialogResult.OK)
					this.Text = codeDlg.SelectedCode;
			}
			else if (this.TextAlign != HorizontalAlignment.Left && (!this.Metadata.HasTool))			
			{
				// On a box that is not left-aligned and has no tool, Enter is consumed. OnKeyPress
				// then selects all the text.
				ret = true;
			}
			return ret;
		}

		protected override void OnGotFocus(object sender, EventArgs e)
		{
			// When AllowFocus is false, this whole handler is skipped, including the base call.
			if(AllowFocus)
			{
				// The text shown on entry becomes the undo baseline.
				this._UndoValue = this.Text;

				this._WaitCursor.Default();
				if(this.Metadata != null)
				{
					if(this.Enabled && (this.Metadata.ToolTip != null))
					{
						this._ToolTip.Set(this.Metadata.ToolTip.Text(this.Text, this));
					}
					else
					{
						this._ToolTip.Clear();
					}

					this.SetContainersCurrentSection();
				}

				base.OnGotFocus(sender, e);
			}
		}

		protected virtual void OnKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl combined with either the keypad decimal key or the main period key asks for the
			// default value.
			if (e.Control)
			{
				int keyVal = e.KeyValue;
				if (keyVal == (int)Keys.Decimal ||
					keyVal == (int)Keys.OemPeriod)
				{
					e.Handled = this.OnCtrlPeriodKey();
				}
			}
			if (!e.Handled)
				if(this.Metadata != null && !this.ReadOnly)
			{
				// The unhandled key-down args are saved so that the key-up action queued in
				// OnKeyPress can use them.
				this._KeyDownArgs = e;
			}
    	}

		protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			// A '.' that PeriodHasDefaultValue claims skips all key-press handling below.
			if(this.Metadata != null && !this.ReadOnly && !this.PeriodHasDefaultValue(e.KeyChar)) 
			{
				if (e.KeyChar == '\r')
				{
					e.Handled = this.OnEnterKey();
					if (e.Handled)
						SelectAll();
				}
                else
				{
					e.OnMetadataControlKeyPress(this.Metadata);
					if (!e.Handled)
						this._OnMetadataControlKeyUpResult = this.BeginInvoke(new Action(() => this._KeyDownArgs.OnMetadataControlKeyUp(this, this.Metadata)));
				}
			}
		}

		protected virtual void OnKeyUp(object sender, KeyEventArgs e)
		{
			if(!e.Handled)
			{
				// Unhandled key-ups are forwarded to the parent form's key-up handler.
				this.GetParentForm().OnKeyUp(this, e);
			}
		}

		protected override void OnLostFocus(object sender, EventArgs e)
		{
			base.OnLostFocus(sender, e);
			// Clearing the baseline stops OnTextChanged from pushing undo entries while the box is
			// not focused, for example during binding updates.
			this._UndoValue = null;
			if (this.Metadata != null)
			{
				// On leaving, the background becomes the theme read-only color or the metadata
				// back color.
				this.BackColor = this.ReadOnly ? Theme.ReadOnlyBackColor : this.Metadata.BackColor;
				this.SetFormattedString();
			}
		}

		protected virtual void OnTextChanged(object sender, EventArgs e)
		{
			// Only a box that is bound and visible updates the tooltip or records undo.
			if (this.IsBound && this.Visible)
			{
				if (this.Enabled && this.AllowFocus && this.Metadata != null && this.Metadata.ToolTip != null)
				{
					this._ToolTip.Set(this.Metadata.ToolTip.Text(this.Text, sender));
				}

				// An undo entry is pushed for every change while focused, including clearing a field
				// or filling an empty one. The baseline then moves on so each edit is one entry.
				if (!this._Undoing &&
					this._UndoValue != this.Text &&
					this._UndoValue != null)
				{
					// Example: the baseline is "12" and the user types 3. "12" is pushed, and the
					// baseline becomes "123".
					this.IUndo.Push(new UndoData { Undo = this, Value = this._UndoValue });
					this._UndoValue = this.Text;
				}
			}
		}

        public virtual void OnUndo(ControlData data)
		{
			// The flag stops the restoring assignment from pushing a new entry. Setting the
			// baseline to the restored text makes the next edit compare against it.
			this._Undoing = true;
			this._UndoValue = this.Text = (string)data.Value;
			this.Focus();
			this._Undoing = false;
		}

		protected bool PeriodHasDefaultValue(char c)
		{
			// A period requests the default value only when the metadata has one and the box is
			// not a decimal type; a null NumericType or null Text also counts. For example, in a
			// SignedDecimal box with text, '.' is typed normally.
			return (c == '.'
				&& this.Metadata.HasDefaultValue
				&& (this.Metadata.NumericType == null || this.Text == null || (this.Metadata.NumericType.Value != Numeric.UnsignedDecimal && this.Metadata.NumericType.Value != Numeric.SignedDecimal)));
		}

		private void SetFormattedString()
		{
			if (this.Metadata != null)
			{
				if (this.Metadata.MaxLen != null)
				{
					// The formatted text is shown once the length reaches MaxLen, or whenever the
					// box is unfocused. For example, with MaxLen 4 while focused, "12" stays as
					// typed and "1234" is formatted. Without MaxLen, nothing is reformatted.
					if (this.Text.Length >= this.Metadata.MaxLen.Value || !Focused)
					{
						this.ShowFormattedString();
					}
				}
			}
		}

        public void SetMetadata(ControlMetadata metadata)
		{
            this.Metadata = metadata;
            if (this.Metadata != null)
			{
				if (metadata.MaxLen != null)
				{
					this.MaxLength = metadata.MaxLen.Value;
				}
				// An empty Tag or Name leaves the control's current value in place.
				if (!string.IsNullOrEmpty((string)metadata.Tag))
				{
					this.Tag = metadata.Tag;
				}
				if (!string.IsNullOrEmpty(metadata.Name))
				{
					this.Name = metadata.Name;
				}
				this.Enabled = this.Metadata.Enabled;
				if (this.Enabled)
				{
					this.BackColor = this.Metadata.BackColor;
					this.ForeColor = this.Metadata.ForeColor;
				}
				else
				{
					this.BackColor = Theme.DisabledBackColor;
					this.ForeColor = Theme.DisabledForeColor;
				}
				this.ReadOnly = this.Metadata.ReadOnly;

                var hasLookupSource = !metadata.LookupSource.IsNullOrWhiteSpace();
                // A lookup source or the Upper flag forces uppercase. An Alphanumeric char type
                // with SignedInt allows numbers only, and any other char type removes styles. With
                // no char type, numeric types other than UnsignedInt and UnsignedDecimal get
                // numbers-only.
                if (metadata.CharType != null || hasLookupSource)
				{
                    if (hasLookupSource || (metadata.CharType & CharType.Upper) != 0)
					{
						this.ForceUpper();
					}
					else if (metadata.CharType == CharType.Alphanumeric && metadata.NumericType != null && metadata.NumericType == Numeric.SignedInt)
					{
						this.NumbersOnly();
					}
					else
						this.RemoveStyles();
				}
				else if (metadata.NumericType != null && metadata.NumericType != Numeric.UnsignedInt && metadata.NumericType != Numeric.UnsignedDecimal)
				{
					this.NumbersOnly();
				}

				// An explicit alignment applies when it is Left or the box is not a
				// NumericTextBox. Otherwise any numeric type is right-aligned. Both paths set
				// Multiline.
				if (metadata.Alignment != null && (this.Metadata.Alignment.Value == HorizontalAlignment.Left || !(this is NumericTextBox)))
				{
					this.Multiline = true;
					this.TextAlign = metadata.Alignment.Value;
				}
                else if (metadata.NumericType != null)
                {
                    this.Multiline = true;
                    this.TextAlign = HorizontalAlignment.Right;
                }
                // Visibility follows the metadata, and a visible box is brought in front of its
                // siblings.
                this.Visible = metadata.IsVisible.IsNullableTrue();
                if (this.Visible)
                {
                    this.BringToFront();
                }
			}
		}

		public void ShowFormattedString()
		{
            var formattedString = this.FormattedString;
			// Text is assigned only when it differs, because every assignment raises TextChanged
			// and can record undo while the box is focused.
			if (formattedString != null && formattedString != this.Text)
			{
                this.Text = formattedString;
			}
		}

		#endregion
        #region Bindable

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
        {
            // Here only an empty format is ignored. The other overloads also ignore a
            // whitespace-only format.
            var b = ((Control)this).Bind(controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue);
            if (!string.IsNullOrEmpty(this.Metadata.Format))
            {
                b.FormatString = this.Metadata.Format;
            }
            this.AttachHandlers(b);
            this.IsBound = true;
        }

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue)
        {
            // This overload enables formatting and updates the source on every property change.
            var b = ((Control)this).Bind(controlProperty, bindingSource, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue);
            if (!this.Metadata.Format.IsNullOrWhiteSpace())
            {
                b.FormatString = this.Metadata.Format;
            }
            this.AttachHandlers(b);
            this.IsBound = true;
        }

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty)
        {
            this.Bind(controlProperty, bindingSource, dataProperty, _DefaultBindingNullValue);
        }

        public virtual void Bind(object bindingSource, string dataProperty, object nullValue)
        {
            this.Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, dataProperty, nullValue);
        }

        public virtual void Bind(object bindingSource, string dataProperty)
        {
            this.Bind(bindingSource, dataProperty, _DefaultBindingNullValue);
        }

        /// <summary>
        /// Overloads without a data property bind to Metadata.Property. They default to the Text
        /// control property and an empty-string null value.
        /// </summary>
        public virtual void Bind(string controlProperty, object bindingSource, object nullValue)
        {
            this.Bind(controlProperty, bindingSource, this.Metadata.Property, nullValue);
        }

        public virtual void Bind(string controlProperty, object bindingSource)
        {
            this.Bind(controlProperty, bindingSource, this.Metadata.Property, _DefaultBindingNullValue);
        }

        public virtual void Bind(object bindingSource)
        {
            this.Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource);
        }

        public virtual void Bind(object bindingSource, object nullValue)
        {
            this.Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, nullValue);
        }

        public bool IsBound { get; private set; }

        public ControlMetadata Metadata { get; private set; }

        public void UnBind()
        {
            // This removes every data binding from the control, not only those added through Bind.
            this.DataBindings.Clear();
            this.IsBound = false;
        }
		#endregion
		#region Data

		private const string _DEFAULT_CONTROL_PROPERTY = "Text";
		/// <summary>
		/// A null source value is shown as empty text.
		/// </summary>
		private static readonly object _DefaultBindingNullValue = string.Empty;

		protected readonly IToolTipChange _ToolTip;
		protected readonly IWaitCursor _WaitCursor;

		protected Binding _Binding;
		protected KeyEventArgs _KeyDownArgs;
		protected IAsyncResult _OnMetadataControlKeyUpResult;
		protected IUndo _Undo;
		protected string _UndoValue;
		protected bool _Undoing;

		private bool _allowFocus = true;

		#endregion
	}
}
