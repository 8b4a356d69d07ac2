/*
 * Records the item and text shown when the list box gains focus and, when the selection later
 * changes, pushes those earlier values to the undo service. OnUndo writes a value back while a
 * flag stops that change from being recorded again. The focus handlers swap between theme focus
 * colours and the metadata colours. KeyUp moves focus to a following input sibling once the text
 * reaches the metadata maximum length. The tooltip and wait-cursor services are resolved in the
 * constructor; the undo service is resolved on first use.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.UI.ListBoxes
{
    /// <summary>
    /// List box whose colours, enabled state, visibility, tooltip and undo history come from its
    /// ControlMetadata; until SetMetadata is called the handlers skip their metadata work.
    /// </summary>
    public class MetadataListBox : BaseListBox, IUndoable, ISectionMember
    {
        #region Constructors
        public MetadataListBox()
        {
            // A failed resolve is logged instead of thrown, so construction still completes, but
            // the service field is then left null.
            try
            {
                _ToolTip = Injector.Resolve<IToolTipChange>();
                _WaitCursor = Injector.Resolve<IWaitCursor>();
            }
            catch (Exception ex)
            {
                Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetadataListBox in Constructor", ex);
            }

            // OnGotFocus and OnLostFocus are overrides from BaseListBox, and they are attached
            // here as ordinary event handlers.
            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
            SelectedIndexChanged += OnSelectedIndexChanged;
            KeyUp += OnKeyUp;
            KeyPress += OnKeyPress;
            EnabledChanged += OnEnabled;
        }
        #endregion

        #region Protected Fields
        protected readonly IToolTipChange _ToolTip;
        protected readonly IWaitCursor _WaitCursor;
        #endregion

        #region Protected Properties
        /// <summary>
        /// Resolved on the first undo push and cached in _undo, so every push from one instance
        /// goes to the same service.
        /// </summary>
        protected IUndo Undo => _undo ?? (_undo = Injector.Resolve<IUndo>());
        #endregion

        #region Event Handlers
        /// <summary>
        /// Re-applies colours when Enabled flips: metadata colours when enabled, theme disabled
        /// colours otherwise. Without metadata the current colours are left as they are.
        /// </summary>
        protected virtual void OnEnabled(object sender, EventArgs e)
        {
            if (_Metadata != null)
            {
                if (Enabled)
                {
                    BackColor = _Metadata.BackColor;
                    ForeColor = _Metadata.ForeColor;
                }
                else
                {
                    BackColor = Theme.DisabledBackColor;
                    ForeColor = Theme.DisabledForeColor;
                }
            }
        }

        /// <summary>
        /// The SelectedItem and Text captured here are the baseline that OnSelectedIndexChanged
        /// compares against. With AllowFocus false nothing is captured, so selection changes during
        /// that focus push no undo entries.
        /// </summary>
        protected override void OnGotFocus(object sender, EventArgs e)
        {
            if (AllowFocus)
            {
                _WaitCursor.Default();
                _undoItem = SelectedItem;
                _undoText = Text;
                if (Enabled)
                {
                    // The tooltip is shown only while the control is enabled and its metadata
                    // defines one; its text is built from the current Text.
                    if (_Metadata?.ToolTip != null)
                    {
                        _ToolTip.Set(_Metadata.ToolTip.Text(Text, this));
                    }
                }

                // Focus colours override the metadata colours only after SetMetadata; OnLostFocus
                // restores the metadata colours.
                if (_Metadata != null)
                {
                    BackColor = Theme.FocusBackColor;
                    ForeColor = Theme.FocusForeColor;
                }
            }
        }

        /// <summary>
        /// Key filtering is handed to the metadata extension, which receives _Metadata even when it
        /// is still null.
        /// </summary>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            e.OnMetadataControlKeyPress(_Metadata);
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // The Keys values for A to Z equal the character codes of 'A' to 'Z', so char.IsLetter
            // accepts letter keys.
            var key = (char) e.KeyData;
            // Auto-advance happens only for a letter key, when MaxLen is set and the text length
            // equals it exactly.
            if (char.IsLetter(key) && _Metadata?.MaxLen != null && Text.Length == _Metadata.MaxLen.Value)
            {
                // controlCount counts siblings that are not labels, matched by runtime type name,
                // and wraps the target tab index. For example, with 4 such siblings and TabIndex
                // 3, the target is (3+1)%4 = 0.
                var controlCount = 0;

                var _this = (Control) sender;
                var nextIndex = _this.TabIndex;

                _this.Parent.Controls.Cast<Control>().ForEach(ctrl =>
                {
                    if (ctrl.GetType().Name != "MetadataLabel" && ctrl.GetType().Name != "Label") controlCount++;
                });

                // Only the four listed type names can receive focus, matched exactly. Any other
                // sibling whose TabIndex equals nextIndex pushes the target one place further. The
                // result depends on the order of Parent.Controls, because siblings already passed
                // are not checked again.
                foreach (Control control in _this.Parent.Controls)
                {
                    switch (control.GetType().Name)
                    {
                        case "MetadataTextBox":
                        case "DataGridView":
                        case "MetadataDateTimePicker":
                        case "MetadataComboBox":
                            // The first match takes focus and the handler returns. If nothing
                            // matches, focus stays here.
                            if (control.TabIndex == (nextIndex + 1) % controlCount)
                            {
                                control.Select();
                                control.Focus();
                                return;
                            }

                            break;
                        default:
                            if (control != _this && nextIndex == control.TabIndex) nextIndex++;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the baseline means selection changes made while the control is unfocused push
        /// no undo entries.
        /// </summary>
        protected override void OnLostFocus(object sender, EventArgs e)
        {
            _undoItem = null;
            _undoText = null;
            if (_Metadata != null)
            {
                BackColor = _Metadata.BackColor;
                ForeColor = _Metadata.ForeColor;
            }
        }

        /// <summary>
        /// Nothing is recorded during OnUndo. Otherwise a change is recorded only when a baseline
        /// exists and differs from the new SelectedItem by reference.
        /// </summary>
        protected virtual void OnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            if (!_undoing)
            {
                if (_undoItem != null && _undoItem != SelectedItem)
                {
                    //  Since the comboboxes have a textbox, we want to record the original text value too during undo
                    if (_undoText != null)
                    {
                        // The focus-time text is pushed once, before the item, and then cleared,
                        // so later changes in the same focus push only items.
                        Undo.Push(new UndoData {Undo = this, Value = _undoText});
                        _undoText = null;
                    }

                    Undo.Push(new UndoData {Undo = this, Value = _undoItem});
                    // Moving the baseline to the new item lets the next change record this one.
                    _undoItem = SelectedItem;
                }
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// When false, focus still arrives, but the snapshot, tooltip and focus colours are
        /// skipped.
        /// </summary>
        public bool AllowFocus
        {
            get => _allowFocus;
            set => _allowFocus = value;
        }
        #endregion

        #region IUndoable Interface
        /// <summary>
        /// A string value is restored to Text and any other value to SelectedItem. _undoing stops
        /// the resulting SelectedIndexChanged from pushing a new entry.
        /// </summary>
        public void OnUndo(ControlData data)
        {
            _undoing = true;
            if (data.Value is string)
                Text = data.Value as string;
            else
                SelectedItem = data.Value;
            Focus();
            _undoing = false;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// metadata is dereferenced, so it must not be null. Tag and Name are overwritten only by
        /// non-empty values. A read-only control is disabled. The colours are set explicitly
        /// because EnabledChanged, and so OnEnabled, fires only when Enabled actually changes.
        /// </summary>
        public void SetMetadata(ControlMetadata metadata)
        {
            _Metadata = metadata;

            if (!string.IsNullOrEmpty(metadata.Tag))
                Tag = metadata.Tag;

            if (!string.IsNullOrEmpty(metadata.Name))
                Name = metadata.Name;

            Enabled = _Metadata.Enabled && !_Metadata.ReadOnly;
            if (Enabled)
            {
                BackColor = _Metadata.BackColor;
                ForeColor = _Metadata.ForeColor;
            }
            else
            {
                BackColor = Theme.DisabledBackColor;
                ForeColor = Theme.DisabledForeColor;
            }

            Visible = _Metadata.IsVisible.IsNullableTrue();
        }
        #endregion

        #region Protected fields
        /// <summary>
        /// Null until SetMetadata; the handlers check for this before using it.
        /// </summary>
        protected ControlMetadata _Metadata;
        #endregion

        #region ISectionMember Interface
        /// <summary>
        /// Null until metadata is set; afterwards it is the metadata's section.
        /// </summary>
        public int? Section
        {
            get
            {
                if (_Metadata == null) return null;
                return _Metadata.Section;
            }
        }
        #endregion

        #region Private Fields
        private bool _allowFocus = true;

        private IUndo _undo;
        private object _undoItem;
        private string _undoText;
        /// <summary>
        /// True only while OnUndo is applying a value.
        /// </summary>
        private bool _undoing;
        #endregion
    }
}
