/*
 * A check box driven by ControlMetadata and data binding, with undo support. SetMetadata must run
 * first. It sets the label, tag, name, enabled state, colours and visibility. The Bind overloads
 * that take no data property read the property name from that metadata. Every Bind overload ends
 * in ControlExtension.Bind, and its Binding gets the overridable format, parse and complete hooks.
 * For undo, focus gain records the checked value, and each change while focused pushes the
 * previous value onto the undo stack. Focus loss clears the record, and OnUndo sets a flag so a
 * restored value is not pushed again.
 */
using System.Windows.Forms;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Core;
using System;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.UI.Checkboxes
{
    /// <summary>
    /// Its focus handlers override the base ones, so the base colour save-and-restore does not run
    /// here; colours come from the metadata and Theme instead.
    /// </summary>
    public class MetadataCheckBox : BaseCheckBox, IUndoable, Tools.IToolOwner, ISectionMember, IBind
    {
        #region Injection: Undo, ToolTip, WaitCursor

        protected readonly IToolTipChange _ToolTip;
        protected readonly IWaitCursor _WaitCursor;

        protected Binding _Binding;
        private IUndo _undo;
        /// <summary>
        /// Without a control property the binding targets CheckState rather than Checked, and false
        /// is the nullValue used when a caller supplies none.
        /// </summary>
        private const string _DEFAULT_CONTROL_PROPERTY = "CheckState";
        private static readonly object _DefaultBindingNullValue = false;
        
        protected IUndo Undo
        {
            // Resolved from the injector on first use and kept for later calls.
            get { return _undo ?? (_undo = Injector.Resolve<IUndo>()); }
        }

        #endregion

        // For resettting on undo
        private bool? _undoValue;
        /// <summary>
        /// True only while OnUndo sets Checked, so the resulting change event does not push a new
        /// undo entry.
        /// </summary>
        private bool _undoing;

        public MetadataCheckBox()
        {
            // If either service cannot be resolved, the failure is logged as a warning and
            // construction goes on with the fields left null.
            try
            {
                _ToolTip = Injector.Resolve<IToolTipChange>();
                _WaitCursor = Injector.Resolve<IWaitCursor>();
            }
            catch (Exception ex)
            {
                Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetadataCheckBox in Constructor", ex);
            }

            CheckStateChanged += OnCheckedStateChanged;
            EnabledChanged += OnEnabled;
            KeyDown += OnKeyDown;
        }

        #region Extension Methods

        public void ShowTooltip()
        {
            // The tooltip text here is built from the checked state. It is set only when the
            // control is enabled and the metadata carries a tooltip; otherwise the current tooltip
            // is left as it is.
            if (Enabled && (Metadata != null) && (Metadata.ToolTip != null))
            {
                _ToolTip.Set(Metadata.ToolTip.Text(Checked, this));
            }
        }

        #endregion

        #region Properties

        public bool AllowFocus
        {
            get
            {
              return _allowFocus;
            }

            set
            {
                _allowFocus = value;

                // Visibility follows AllowFocus only when the metadata marks the control visible.
                // For example, AllowFocus = false hides a control the metadata shows, but leaves
                // one the metadata hides untouched.
                if (Metadata != null && Metadata.IsVisible.IsNullableTrue())
                    Visible = value;
            }
        }

        public bool HasTool
        {
            get
            {
                // Always false: a check box offers no tool.
                return false;
            }
        }

        public bool IsBound { get; private set; }

        public ControlMetadata Metadata { get; private set; }
        
        public int? Section
        {
            get { return Metadata == null ? null : Metadata.Section; }
        }

        #endregion

        #region Event and Binding Handler Management

        private bool _allowFocus = true;

        private void AttachHandlers(Binding binding)
        {
            // Only the latest binding is kept; each Bind call replaces it.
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

        protected virtual void OnCheckedStateChanged(object sender, EventArgs eventArgs)
        {
            ShowTooltip();

            // A change is recorded only while focused (baseline set), only when it differs from
            // the baseline, and not during OnUndo. Example: focusing while unchecked records
            // false; checking pushes false and records true; unchecking again pushes true.
            if (_undoValue != null && _undoValue != Checked && _undoing == false)
            {
                Undo.Push(new UndoData {Undo = this, Value = _undoValue});
                _undoValue = Checked;
            }
        }

        public virtual bool OnCtrlPeriodKey()
        {
            // See if the contol has a default value.
            return this.HandleDefaultValueKey(Metadata);
        }

        protected virtual void OnEnabled(object sender, EventArgs e)
        {
            // Enabled uses the metadata back colour and disabled uses the theme read-only colour;
            // nothing changes before SetMetadata.
            if (Metadata != null)
            {
                if (ForeColor != Metadata.ForeColor)
                {
                    ForeColor = Metadata.ForeColor;
                }

                BackColor = Enabled ? Metadata.BackColor : Theme.ReadOnlyBackColor;
            }
        }

        protected override void OnGotFocus(object sender, EventArgs e)
        {
            // Baseline for undo: later changes while focused are compared against this value.
            _undoValue = Checked; 
            
            _WaitCursor.Default();

            if (Metadata != null)
            {
                if (Enabled && Metadata.ToolTip != null)
                {
                    // Unlike ShowTooltip, this builds the text from the control's Text label
                    // rather than its checked state.
                    _ToolTip.Set(Metadata.ToolTip.Text(this.Text, this));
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

        /// <summary>
        /// Allow the use of keyboard shortcuts on the numeric pad. The keyboard shortcut
        /// is ctrl-. (ctrl and period).
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Data about the event.</param>
        protected virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                // Check if the keys are ctrl-. or ctrl-NumPad
                switch (e.KeyValue)
                {
                    case (int)Keys.OemPeriod:
                    case (int)Keys.Decimal:
                        // Handled is set from the return value, so the key passes on when
                        // OnCtrlPeriodKey returns false.
                        e.Handled = OnCtrlPeriodKey();
                        break;
                }
            }
        }

        protected override void OnLostFocus(object sender, EventArgs e)
        {
            // Clearing the baseline stops changes made while the control is unfocused from being
            // pushed as undo entries.
            _undoValue = null;

            if (Metadata != null)
            {
                BackColor = Metadata.BackColor;
                ForeColor = Metadata.ForeColor;
            }
        }

        public virtual void OnUndo(ControlData data)
        {
            _undoing = true;

            // Entries pushed by this control always carry a non-null value, so the cast does not
            // meet null; the change event it raises pushes nothing while _undoing is true.
            Checked = (bool) data.Value;

            Focus();

            _undoing = false;
        }

        public void SetMetadata(ControlMetadata metadata)
        {
            Metadata = metadata;

            Text = Metadata.Label;

            if (!string.IsNullOrEmpty(metadata.Tag))
            {
                Tag = metadata.Tag;
            }

            // The cast requires the metadata to be a PropertyMetadata; any other type throws here.
            if (!string.IsNullOrEmpty(((PropertyMetadata)metadata).Name))
            {
                Name = ((PropertyMetadata)metadata).Name;
            }

            // Changing Enabled can raise OnEnabled and its colours. The branch below then gives
            // disabled controls the theme's disabled colours rather than the read-only colour.
            Enabled = (Metadata.Enabled && !Metadata.ReadOnly);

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

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
        {
            // The Binding returned by ControlExtension.Bind gets this control's handlers before
            // IsBound is set.
            AttachHandlers(ControlExtension.Bind(this, controlProperty, bindingSource, dataProperty, formattingEnabled, dataSourceUpdateMode, nullValue));

            IsBound = true;
        }

        public virtual void Bind(string controlProperty, object bindingSource, string dataProperty, object nullValue)
        {
            // Formatting is enabled and the source updates on each property change.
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

        public virtual void Bind(string controlProperty, object bindingSource, object nullValue)
        {
            Bind(controlProperty, bindingSource, ((PropertyMetadata)Metadata).Property, nullValue);
        }

        public virtual void Bind(string controlProperty, object bindingSource)
        {
            Bind(controlProperty, bindingSource, ((PropertyMetadata)Metadata).Property, _DefaultBindingNullValue);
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
            // This removes every binding on the control, not only the one in _Binding, which keeps
            // its reference and handlers.
            DataBindings.Clear();
            IsBound = false;
        }

        #endregion
    }
}
