/*
 * A data-bound text box driven by a ControlMetadata object. SetMetadata copies length, colours,
 * case and digit rules, alignment and visibility onto the control. Every Bind overload ends in one
 * of two full versions that apply the metadata format and hook binding events, so SetMetadata must
 * run first. Focus records the text as an undo baseline, and each later change pushes the previous
 * value onto the shared undo stack. Enter opens a code lookup, Ctrl+period fills a default, and
 * other key presses are checked and then followed by a posted key-up step. On blur and after data
 * updates, the text is replaced by its formatted form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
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
        /// <summary>
        /// Null value used by the overloads that take none, so a null data value shows as empty
        /// text.
        /// </summary>
        private static readonly object _DefaultBindingNullValue = string.Empty;

        const string _DEFAULT_CONTROL_PROPERTY = "Text";

        protected readonly IToolTipChange _ToolTip;

        protected readonly IWaitCursor _WaitCursor;

        protected Binding _Binding;

        /// <summary>
        /// Kept from KeyDown so that the key-up step posted from OnKeyPress can use it.
        /// </summary>
        protected KeyEventArgs _KeyDownArgs;

        protected IAsyncResult _OnMetadataControlKeyUpResult;

        protected IUndo _Undo;

        /// <summary>
        /// Text as of focus or as of the last pushed change. It is null while unfocused, which
        /// stops OnTextChanged from pushing undo entries.
        /// </summary>
        protected string _UndoValue;

        /// <summary>
        /// Set only during OnUndo, so that restoring a value does not push another entry.
        /// </summary>
        protected bool _Undoing;
        private bool _allowFocus = true;

        public MetadataTextBox()
        {
            // If resolving either service throws, the exception is swallowed and none of the event
            // handlers below are attached.
            try
            {
                _ToolTip = Injector.Resolve<IToolTipChange>();

                _WaitCursor = Injector.Resolve<IWaitCursor>();

                KeyDown += OnKeyDown;

                KeyUp += OnKeyUp;

                KeyPress += OnKeyPress;

                TextChanged += OnTextChanged;

                EnabledChanged += OnEnabled;
            }
            catch
            {
            }
        }

        public string UndoValue
        {
            get { return _UndoValue; }
        }

        public bool AllowFocus
        {
            get
            {
                return _allowFocus;
            }
            set
            {
                _allowFocus = value;
            }
        }

        public string FormattedString
        {
            get { return Text.FormattedString(Metadata); }
        }

        public bool HasTool
        {
            get { return Metadata != null && Metadata.HasTool; }
        }

        protected IUndo IUndo
        {
            // Resolved on first use and then cached for the control's lifetime.
            get { return _Undo ?? (_Undo = Injector.Resolve<IUndo>()); }
        }

        public int? Section
        {
            // Null when no metadata has been set.
            get { return Metadata?.Section; }
        }

        private void AttachHandlers(Binding binding)
        {
            _Binding = binding;

            binding.BindingComplete += OnBindingComplete;

            binding.Format += OnBindingFormat;

            binding.Parse += OnBindingParse;
        }

        protected virtual void OnBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            // Formats only when the control has just been filled from the data source, not when it
            // writes back to it.
            if (e.BindingCompleteContext == BindingCompleteContext.ControlUpdate)
                SetFormattedString();
        }

        /// <summary>
        /// Does nothing by default; it is a hook for subclasses to convert values shown from the
        /// data source.
        /// </summary>
        protected virtual void OnBindingFormat(object sender, ConvertEventArgs e)
        {
        }

        protected virtual void OnBindingParse(object sender, ConvertEventArgs e)
        {
        }

        public virtual bool OnCtrlPeriodKey()
        {
            // Returns whether a default value was applied, which OnKeyDown uses as the key's
            // Handled flag.
            return this.HandleDefaultValueKey(Metadata);
        }

        protected virtual void OnEnabled(object sender, EventArgs e)
        {
            if (Metadata != null)
                if (Enabled)
                {
                    // Re-enabling uses white rather than Metadata.BackColor, unlike SetMetadata.
                    BackColor = Color.White;
                    ForeColor = Metadata.ForeColor;
                }
                else
                {
                    BackColor = Theme.DisabledBackColor;
                    ForeColor = Theme.DisabledForeColor;
                }
        }

        public virtual bool OnEnterKey()
        {
            // The lookup needs metadata, a lookup source and a tool; if any is missing, Enter is
            // left unhandled.
            bool go = Metadata != null && Metadata.LookupSource != null && HasTool;
            if (go)
            {
                // The dialog is seeded with the current text as its initial code and filtered by
                // the metadata's lookup filter.
                CodeDlg dlgCode = Injector.Resolve<CodeDlg>(Injector.IsParameter(Metadata.LookupSource, "lookupSource"),
                    Injector.IsParameter(Metadata.LookupFilter, "lookupFilter"),
                    Injector.IsParameter(Text, "initialCode"));
                dlgCode.ShowDialog();
                if (dlgCode.DialogResult == DialogResult.OK)
                    Text = dlgCode.SelectedCode;
            }

            // True whenever the dialog was shown, even if it was cancelled, so Enter is consumed
            // either way.
            return go;
        }

        protected override void OnGotFocus(object sender, EventArgs e)
        {
             // When focus is not allowed, the whole focus routine is skipped, including the base
             // colour swap and undo baseline.
             if(AllowFocus)
            {
                // The baseline for the first undo entry of this focus session.
                _UndoValue = Text;

                _WaitCursor.Default();

                if (Metadata != null)
                {
                    if (Enabled && Metadata.ToolTip != null)
                        _ToolTip.Set(Metadata.ToolTip.Text(Text, this));
                    else
                        _ToolTip.Clear();

                    this.SetContainersCurrentSection();
                }

                base.OnGotFocus(sender, e);
            }
        }

        protected virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
                switch (e.KeyCodeValue())
                {
                    case 110: //Ctrl + Numeric Period
                    case 190: //Ctrl + Decimal Period
                        e.Handled = OnCtrlPeriodKey();
                        break;
                }

            // Ctrl+period that applied a default is not kept for the later key-up step.
            if (!e.Handled && Metadata != null && !ReadOnly)
                _KeyDownArgs = e;
        }

        protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // A period that triggers a default value skips all of this handling.
            if (Metadata != null && !ReadOnly && !PeriodHasDefaultValue(e.KeyChar))
            {
                if (e.KeyChar == (char) Keys.Return)
                {
                    e.Handled = OnEnterKey();
                    // Selecting all after a lookup means the next keystroke replaces the chosen
                    // code.
                    if (e.Handled)
                        SelectAll();
                }
                else
                {
                    e.OnMetadataControlKeyPress(Metadata);
                    if (!e.Handled)
                        _OnMetadataControlKeyUpResult = BeginInvoke((Action)(() =>
                        {
                            _KeyDownArgs.OnMetadataControlKeyUp(this, Metadata);
                        }));
                }
            }
        }

        protected virtual void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Key-ups that no handler consumed are forwarded to the parent form.
            if (!e.Handled)
                this.GetParentForm().OnKeyUp(this, e);
        }

        protected override void OnLostFocus(object sender, EventArgs e)
        {
            // The base restores the colours saved on focus first; the metadata colour below then
            // overrides the background.
            base.OnLostFocus(sender, e);

            // With no baseline, text changes made while unfocused, such as data-binding updates or
            // formatting, are not recorded for undo.
            _UndoValue = null;

            if (Metadata != null)
            {
                BackColor = ReadOnly ? Theme.ReadOnlyBackColor : Metadata.BackColor;
                SetFormattedString();
            }
        }

        protected virtual void OnTextChanged(object sender, EventArgs e)
        {
            // Tooltips and undo apply only to a bound, visible control.
            if (IsBound && Visible)
            {
                if (Enabled && AllowFocus)
                    if (Metadata != null && Metadata.ToolTip != null)
                        _ToolTip.Set(Metadata.ToolTip.Text(Text, sender));

                // Each change pushes the previous text and moves the baseline. For example, focus
                // on "AB" and type "C": the stack gets "AB" and the baseline becomes "ABC".
                if (!_Undoing)
                    if (_UndoValue != Text)
                        if (_UndoValue != null)
                        {
                            IUndo.Push(new UndoData {Undo = this, Value = _UndoValue});
                            _UndoValue = Text;
                        }
            }
        }

        public virtual void OnUndo(ControlData data)
        {
            _Undoing = true;

            // Setting both to the same value means the TextChanged event raised here finds no
            // difference from the baseline.
            _UndoValue = Text = (string)data.Value;

            Focus();

            _Undoing = false;
        }

        /// <summary>
        /// Expects Metadata to be non-null, as OnKeyPress checks. It is true only for '.' when a
        /// default exists, unless the field is a positive floating-point or decimal number with
        /// text, where '.' is a decimal point. For example, a Decimal field holding "12" returns
        /// false.
        /// </summary>
        protected bool PeriodHasDefaultValue(char c)
        {
            return c == '.' && Metadata.HasDefaultValue &&
                   (Metadata.NumericType == null || Text == null ||
                    Metadata.NumericType.Value != Numeric.PosFloatingPoint && Metadata.NumericType.Value != Numeric.Decimal);
        }

        private void SetFormattedString()
        {
            if (Metadata != null)
                if (Metadata.MaxLen != null && (Text.Length >= Metadata.MaxLen.Value || !Focused))
                    ShowFormattedString();
        }

        public void SetMetadata(ControlMetadata metadata)
        {
            Metadata = metadata;

            if (Metadata != null)
            {
                if (metadata.MaxLen != null)
                    MaxLength = metadata.MaxLen.Value;

                if (!string.IsNullOrEmpty(metadata.Tag))
                    Tag = metadata.Tag;

                if (!string.IsNullOrEmpty(metadata.Name))
                    Name = metadata.Name;

                // Enabled is set before the colours so that the branch below sees the metadata's
                // state.
                Enabled = Metadata.Enabled;

                Multiline = Metadata.Multiline;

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

                // ReadOnly is applied after the colours, so that when the box is unfocused the
                // setter saves the metadata background for later restoring.
                ReadOnly = Metadata.ReadOnly;

                bool hasLookup = !metadata.LookupSource.IsNullOrWhiteSpace();

                // A lookup source forces upper case whatever the character type.
                if (hasLookup || metadata.CharType != null && (metadata.CharType.Value & CharType.Upper) > 0)
                    this.ForceUpper();
                else if (metadata.CharType != null)
                {
                    // A character type other than Upper or Number clears any input style, unless
                    // the numeric type is positive integral.
                    if (metadata.CharType.Value == CharType.Number
                        || metadata.NumericType != null && metadata.NumericType.Value == Numeric.PosIntegral)
                        this.NumbersOnly();
                    else this.RemoveStyles();
                }
                else if (metadata.NumericType != null && (metadata.NumericType.Value == Numeric.PosIntegral
                                                          || metadata.NumericType.Value == Numeric.GreaterThanZeroIntegral))
                    this.NumbersOnly();

                // An explicit non-left alignment wins; otherwise numeric fields are right-aligned,
                // even if the metadata says Left.
                if (metadata.Alignment != null && metadata.Alignment != HorizontalAlignment.Left)
                    TextAlign = metadata.Alignment.Value;
                else if (metadata.NumericType != null)
                    TextAlign = HorizontalAlignment.Right;

                Visible = metadata.IsVisible.IsNullableTrue();
                if (Visible)
                    BringToFront();
            }
        }

        public void ShowFormattedString()
        {
            string formattedString = FormattedString;
            // Assigning only on a real difference avoids a TextChanged event and a possible undo
            // entry.
            if (formattedString != null && formattedString != Text)
                Text = formattedString;
        }

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
        {
            // Metadata must already be set, because the format is read from it below.
            Binding bind = ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue);

            if (!string.IsNullOrEmpty(Metadata.Format))
                bind.FormatString = Metadata.Format;

            AttachHandlers(bind);

            // From here on, OnTextChanged updates tooltips and records undo entries.
            IsBound = true;
        }

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue)
        {
            // This overload always enables formatting and writes back to the source on each
            // property change.
            Binding bind = ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, true, DataSourceUpdateMode.OnPropertyChanged, nullValue);

            if (!Metadata.Format.IsNullOrWhiteSpace())
                bind.FormatString = Metadata.Format;

            AttachHandlers(bind);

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

        public virtual void Bind(string controlProperty, object bindingSource, object nullValue)
        {
            // The data property comes from Metadata.Property, so this overload also needs metadata
            // to be set.
            Bind(controlProperty, bindingSource, Metadata.Property, nullValue);
        }

        public virtual void Bind(string controlProperty, object bindingSource)
        {
            Bind(controlProperty, bindingSource, Metadata.Property, _DefaultBindingNullValue);
        }

        public virtual void Bind(object bindingSource)
        {
            // Binds the Text property, using Metadata.Property and an empty-string null value.
            Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource);
        }

        public virtual void Bind(object bindingSource, object nullValue)
        {
            Bind(_DEFAULT_CONTROL_PROPERTY, bindingSource, nullValue);
        }

        public bool IsBound { get; private set; }

        public ControlMetadata Metadata { get; private set; }

        public void UnBind()
        {
            this.ClearBindings();
            // Clearing the flag stops tooltip updates and undo recording on later text changes.
            IsBound = false;
        }
    }
}
