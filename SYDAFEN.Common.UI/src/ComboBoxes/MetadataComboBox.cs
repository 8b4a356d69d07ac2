using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Common.UI.Lib;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.ComboBoxes
{
    /// <summary>
    /// Combo box configured from ControlMetadata; adds undo, numeric parse/format on binding,
    /// default-value key and tooltips on top of BaseComboBox focus colors.
    /// </summary>
    public class MetadataComboBox : BaseComboBox, IUndoable, IToolOwner, ISectionMember, IBind, IAllowFocus
    {
        private const int _COMBO_BOX_TIMER_WAIT = 100;
        public const string _TEXT = "Text";
        public const string SELECTED_VALUE = "SelectedValue";
        protected readonly IToolTipChange _ToolTip;
        protected readonly IWaitCursor _WaitCursor;
        protected Binding _Binding;
        /// <summary>
        /// Null value used by the Bind overloads that take none, so a null data value shows as an
        /// empty box.
        /// </summary>
        private static readonly object DefaultBindingNullValue = string.Empty;
        private KeyEventArgs _keyDownArgs;
        protected IAsyncResult _OnMetadataControlKeyUpResult;
        private IUndo _undo;
        private object _undoItem;
        private string _undoText;
        private bool _undoing;
        /// <summary>
        /// Win32 combo box message; SendMessage returns nonzero while the list is dropped down.
        /// </summary>
        private const int _CB_GET_DROPPED_STATE = 0x0157;       // Param 0, Return 0 if not dropped, 1 if dropped

        #region Constructors
        public MetadataComboBox()
        {
            // Resolution failures are only logged, so _ToolTip and _WaitCursor can stay null and
            // later focus and text handlers would then throw.
            try
            {
                _ToolTip = Injector.Resolve<IToolTipChange>();
                _WaitCursor = Injector.Resolve<IWaitCursor>();
            }
            catch (Exception e)
            {
                Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetadataComboBox in Constructor", e);
            }

            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
            TextChanged += OnTextChanged;
            KeyPress += OnKeyPress;
            KeyDown += OnKeyDown;
            KeyUp += OnKeyUp;
            // OnKeyDown is subscribed twice, so it runs twice per key press; Ctrl+period is
            // handled on both runs.
            KeyDown += OnKeyDown;

            EnabledChanged += OnEnabled;

            // Mono shows an item whose display value is null by the item's type name; .NET shows it empty.
            if (ControlExtension._IsMono)
            {
                FormattingEnabled = true;
                Format += OnFormatNullDisplay;
            }
        }
        #endregion

        #region Public Methods
        public virtual bool OnCtrlPeriodKey()
        {
            return this.HandleDefaultValueKey(Metadata);
        }

        private bool _allowFocus = true;
        public bool AllowFocus
        {
            get { return _allowFocus;}
            set { _allowFocus = value; }
        }

        public string FormattedString { get { return Text.FormattedString(Metadata); } }
        public bool HasTool { get { return false; } }
        public bool IsBound { get; set; }
        public int? Section { get { return Metadata == null ? (int?)null : Metadata.Section; } }
        /// <summary>
        /// Resolved on first use rather than in the constructor, so a box that never pushes undo
        /// never needs IUndo.
        /// </summary>
        protected IUndo Undo { get { return _undo ?? (_undo = Injector.Resolve<IUndo>()); } }
        #endregion

        #region Private Methods
        private void AttachHandlers(Binding binding)
        {
            _Binding = binding;
            binding.BindingComplete += OnBindingComplete;
            binding.Format += OnBindingFormat;
        }

        protected virtual void OnBindingComplete(object sender, BindingCompleteEventArgs e)
        {
        }

        /// <summary>
        /// Only numeric fields are reformatted; a null data value is shown as an empty string.
        /// </summary>
        protected virtual void OnBindingFormat(object sender, ConvertEventArgs e)
        {
            if (Metadata.NumericType.HasValue)
            {
                e.Value = e.Value != null ? e.Value.ToString().FormattedString(Metadata) : string.Empty;
            }
        }

        /// <summary>
        /// Converts edited text back to the bound numeric type. For nullable targets an empty
        /// string becomes null; for plain targets it goes to Convert and fails. Before that, for a
        /// reference or nullable target, the empty item gives null and no item the source's value.
        /// </summary>
        protected virtual void OnBindingParse(object sender, ConvertEventArgs e)
        {
            // As .NET's binding does for a reference or nullable property, the empty item (the binding's
            // null value) writes null, and no item at all (which Mono passes as DBNull) writes nothing new.
            if (!e.DesiredType.IsValueType || Nullable.GetUnderlyingType(e.DesiredType) != null)
            {
                var binding = (Binding)sender;
                if (e.Value == DBNull.Value)
                    e.Value = binding.BindingManagerBase.GetItemProperties().Find(binding.BindingMemberInfo.BindingField, true).GetValue(binding.BindingManagerBase.Current);
                else if (Equals(e.Value, binding.NullValue))
                    e.Value = null;
                if (e.Value == null)
                    return;
            }
            if (Metadata.NumericType.HasValue)
            {
                try
                {
                    string val = e.Value.ToString();
                    if (e.DesiredType == typeof(Int32))
                        e.Value = Convert.ToInt32(val);
                    else if (e.DesiredType == typeof(Int32?))
                        e.Value = !string.IsNullOrEmpty(val) ? (Int32?)Convert.ToInt32(val) : (Int32?)null;
                    else if (e.DesiredType == typeof(Single))
                        e.Value = Convert.ToSingle(val);
                    else if (e.DesiredType == typeof(Single?))
                        e.Value = !string.IsNullOrEmpty(val) ? (Single?)Convert.ToSingle(val) : (Single?)null;
                    else if (e.DesiredType == typeof(Double))
                        e.Value = Convert.ToDouble(val);
                    else if (e.DesiredType == typeof(Double?))
                        e.Value = !string.IsNullOrEmpty(val) ? (Double?)Convert.ToDouble(val) : (Double?)null;
                    else if (e.DesiredType == typeof(Decimal))
                        e.Value = Convert.ToDecimal(val);
                    else if (e.DesiredType == typeof(Decimal?))
                        e.Value = !string.IsNullOrEmpty(val) ? (Decimal?)Convert.ToDecimal(val) : (Decimal?)null;
                    else if (e.DesiredType == typeof(Int16))
                        e.Value = Convert.ToInt16(val);
                    else if (e.DesiredType == typeof(Int16?))
                        e.Value = !string.IsNullOrEmpty(val) ? (Int16?)Convert.ToInt16(val) : (Int16?)null;
                    else
                        throw new Exception("A numeric type is not defined in MetadataComboBox OnBindingParse.");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// An item that is not in the list leaves the selection as it is, as .NET's combo box does; Mono's
        /// clears the selection.
        /// </summary>
        private void OnBindingFormatItem(object sender, ConvertEventArgs e)
        {
            if (((Binding)sender).PropertyName == "SelectedItem" && e.Value != null && !Items.Contains(e.Value))
                e.Value = SelectedItem;
        }

        /// <summary>
        /// Under Mono only: an item whose DisplayMember value is null is shown empty, as on .NET.
        /// </summary>
        private void OnFormatNullDisplay(object sender, ListControlConvertEventArgs e)
        {
            var display = e.ListItem == null ? null : TypeDescriptor.GetProperties(e.ListItem).Find(DisplayMember, true);
            if (display != null && display.GetValue(e.ListItem) == null)
                e.Value = string.Empty;
        }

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
        /// Overrides BaseComboBox's handler, so its saved colors are never captured here; LostFocus
        /// restores from Metadata instead.
        /// </summary>
        protected override void OnGotFocus(object sender, EventArgs e)
        {
            if (AllowFocus)
            {
                _WaitCursor.Default();
                // Snapshot of the value on entry; OnTextChanged compares against it to decide what
                // to push on the undo stack.
                _undoItem = SelectedItem;
                _undoText = Text;

                if (Metadata != null)
                {
                    if (Metadata.ToolTip != null)
                        _ToolTip.Set(Metadata.ToolTip.Text(Text, this));
                    else
                        _ToolTip.Clear();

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
                switch (e.KeyCodeValue())
                {
                    // 110 is the keypad decimal and 190 the main period key; both trigger the
                    // default-value key.
                    case 110://'.' with ctrl
                    case 190:// '.' with ctrl
                        e.Handled = OnCtrlPeriodKey();
                        break;
                }
            }

            // Captured before the key acts, so OnKeyPress knows whether the list was open when the
            // key went down.
            _wasDroppedDown = IsDroppedDown;

            // Kept for OnKeyUp handling in OnKeyPress; stays the previous args when this key was
            // handled.
            if (!e.Handled)
                _keyDownArgs = e;
        }

        private bool _wasDroppedDown;
        private bool _typedUpper;

        public bool IsDroppedDown => Win32Api.SendMessage(Handle, _CB_GET_DROPPED_STATE, 0, 0) != 0;

        /// <summary>
        /// Opens or closes the list; the handheld screens call it.
        /// </summary>
        public void ShowDropDown(bool drop) => DroppedDown = drop;

        /// <summary>
        /// Under Mono only: a box SetMetadata forced to upper case upper-cases each typed character before its
        /// key-press handling, as CBS_UPPERCASE does on .NET; Mono cannot set the window style.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (_typedUpper)
                e.KeyChar = char.ToUpper(e.KeyChar);
            base.OnKeyPress(e);
        }

        protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!e.Handled && !e.KeyChar.KeyCharHasDefaultValue(Metadata, Text))
            {
                // A space only goes to metadata key handling while the list was dropped down, so a
                // space can otherwise type normally.
                if (_wasDroppedDown || (e.KeyChar != ' '))
                    e.OnMetadataControlKeyPress(Metadata);

                if (!e.Handled)
                {
                    // Posted to run after the current message completes, so the key-up handler
                    // sees the text including this character.
                    _OnMetadataControlKeyUpResult = BeginInvoke(new Action(() =>
                    {
                        _keyDownArgs.OnMetadataControlKeyUp(this, Metadata);
                    }));
                }
            }
        }

        protected virtual void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Key-up handling is skipped for DropDownList, whose text cannot be typed into.
            if (DropDownStyle != ComboBoxStyle.DropDownList)
                e.OnMetadataControlKeyUp(this, Metadata);
        }

        protected override void OnLostFocus(object sender, EventArgs e)
        {
            // Clearing the snapshot stops OnTextChanged from pushing undo entries for changes made
            // while not focused.
            _undoItem = null;
            _undoText = null;

            if (Metadata != null)
            {
                BackColor = Metadata.BackColor;
                ForeColor = Metadata.ForeColor;
            }
        }

        protected virtual void OnTextChanged(object sender, EventArgs eventArgs)
        {
            if (IsBound && AllowFocus)
            {
                if (Enabled && !(Metadata == null) && Metadata.ToolTip != null)
                    _ToolTip.Set(Metadata.ToolTip.Text(Text, this));

                // dont undo/redo swapps with the changed event or redo gets the changed event.
                if (!_undoing)
                {
                    // Pushes only when text changed since the snapshot; the snapshot then advances
                    // so each change pushes the prior text once.
                    if (_undoText != null && (_undoText != Text))
                    {
                        if (_undoItem != null)
                        {
                            // typed over a selected item on first character entry
                            Undo.Push(new UndoData() { Undo = this, Value = _undoItem });
                            _undoItem = null;
                        }

                        // alas, blanking out the comobo produces the same event and cannot 
                        // be distinguished from an undostate to be used with other controls
                        // therefore, we push both states to blanking counts as two undos
                        Undo.Push(new UndoData() { Undo = this, Value = _undoText });

                        _undoText = Text;
                    }
                }
            }
        }

        /// <summary>
        /// _undoing brackets the assignment so the TextChanged it raises does not push a new undo
        /// entry.
        /// </summary>
        public void OnUndo(ControlData data)
        {
            _undoing = true;

            // A string restores typed text; anything else restores a list selection captured on
            // focus.
            if (data.Value is string)
                Text = (string)data.Value;
            else
                SelectedItem = data.Value;

            // this to flag the lost focus if for some reason it doesnt (I lied before, controls stay at same color, must toggle focus to see updated color)
            Focus();

            _undoing = false;
        }

        #endregion

        #region IMetadataControl
        public virtual void SetMetadata(ControlMetadata metadata)
        {
            Metadata = metadata;

            // MaxLength applies only to editable styles; DropDownList text is not typed.
            if (DropDownStyle != ComboBoxStyle.DropDownList)
            {
                if (metadata.MaxLen.HasValue)
                    MaxLength = metadata.MaxLen.Value;
            }
            if (!string.IsNullOrEmpty(metadata.Tag))
                Tag = metadata.Tag;

            if (!string.IsNullOrEmpty(metadata.Name))
                Name = metadata.Name;

            // A read-only field is shown disabled, with theme disabled colors.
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

            if (metadata.CharType.HasValue)
            {
                if (metadata.CharType == CharType.Number)
                    this.NumbersOnly();
                else if (!string.IsNullOrEmpty(metadata.LookupSource) || (metadata.CharType & CharType.Upper) != 0)
                {
                    this.ForceUpper();
                    _typedUpper = ControlExtension._IsMono;
                }
            }
            else if (metadata.NumericType.HasValue) // screen out letters if this is a numeric field
            {
                if (metadata.NumericType == Numeric.PosIntegral || metadata.NumericType == Numeric.Integral)
                    this.NumbersOnly();
            }

            Visible = metadata.IsVisible.IsNullableTrue();
        }
        #endregion
        #region IBind
        /// <summary>
        /// All overloads end here; the item format and parse handlers go on with the binding, then a
        /// metadata format string overrides the binding's format and the completion and numeric
        /// format handlers attach.
        /// </summary>
        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
        {
            // These two go on before the binding is added: under Mono, adding it can already write the box's value back.
            Binding binding = ControlExtension.Bind((Control)this, controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue, OnBindingFormatItem, OnBindingParse, null);

            if (!string.IsNullOrEmpty(Metadata.Format))
                binding.FormatString = Metadata.Format;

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
            // Uses Metadata.Property as the data member, so SetMetadata must run before this
            // overload.
            Bind(controlProperty, bindingSource, Metadata.Property, nullValue);
        }

        public virtual void Bind(string controlProperty, object bindingSource)
        {
            Bind(controlProperty, bindingSource, Metadata.Property, DefaultBindingNullValue);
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
        /// Writes then rereads SelectedItem bindings on commit so the source updates at once and
        /// the control shows the source's value.
        /// </summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // .NET puts the item's text in the box when an item is picked from the list, even the item already
            // selected (under a text set blank), and raises TextChanged, which writes a Text binding; Mono does neither.
            if (ControlExtension._IsMono)
            {
                base.Text = GetItemText(SelectedItem);
                OnTextChanged(EventArgs.Empty);
            }

            foreach (Binding binding in DataBindings.Cast<Binding>().Where(x => x.PropertyName == "SelectedItem" && x.DataSourceUpdateMode == DataSourceUpdateMode.OnPropertyChanged))
            {
                binding.WriteValue();
                binding.ReadValue();
            }

            base.OnSelectionChangeCommitted(e);
        }

        /// <summary>
        /// Under Mono only: leaving the box writes its SelectedItem bindings, as .NET's binding does when the box
        /// validates whatever the update mode (SelectedItem raises no change event); Mono's writes then only in
        /// OnValidation mode (the VRI plot cluster's default plot size, shown and left unpicked).
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (ControlExtension._IsMono)
            {
                foreach (Binding binding in DataBindings.Cast<Binding>().Where(x => x.PropertyName == "SelectedItem" && x.DataSourceUpdateMode == DataSourceUpdateMode.OnPropertyChanged))
                {
                    binding.WriteValue();
                }
            }

            base.OnValidating(e);
        }
        #endregion
        #region properties
        private string BindingControlProperty
        {
            get
            {
                // Lookups shown by code description bind SelectedValue; otherwise editable styles
                // bind Text and DropDownList binds SelectedItem.
                if (!Metadata.LookupSource.IsNullOrEmpty())
                {
                    if (!Metadata.UseCodeDescriptionForDisplay.IsTrue())
                        return DropDownStyle != ComboBoxStyle.DropDownList ? _TEXT : "SelectedItem";
                    return SELECTED_VALUE;
                }
                else
                    return DropDownStyle != ComboBoxStyle.DropDownList ? _TEXT : "SelectedItem";
            }
        }

        /// <summary>
        /// Under Mono only: text set to the selected item's while the box shows other text raises TextChanged, as
        /// .NET does and Mono does not, so a box bound by Text writes it (the VRI plot cluster's default plot size).
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                var raise = ControlExtension._IsMono && value != null && SelectedItem != null && value == GetItemText(SelectedItem) && base.Text != value;
                base.Text = value;
                if (raise)
                    OnTextChanged(EventArgs.Empty);
            }
        }
        #endregion
        #region IMetadataControl
        public ControlMetadata Metadata { get; private set; }
        #endregion
        #region IUnBind
        public void UnBind()
        {
            this.ClearBindings();
            IsBound = false;
        }
        #endregion
    }
}
