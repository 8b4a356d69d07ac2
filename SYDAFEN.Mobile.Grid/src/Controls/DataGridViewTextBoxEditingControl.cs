/*
 * In-place text editor for grid cells, built on the metadata text box. It starts hidden and with
 * the base text-change handler detached; AttachTextChangedHandler adds or removes it, and Dispose
 * removes it. Key presses go through the metadata key handling, and key events it leaves unhandled
 * are passed on to the owning grid. Focus changes register or clear the grid as the parent form's
 * focused grid, and queue a repaint in the theme's selected colors.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Enums;
using System;
using System.Windows.Forms;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;
using DataGridViewCellStyle = SYDAFEN.Mobile.Grid.Cells.DataGridViewCellStyle;
using DataGridViewDataErrorContexts = SYDAFEN.Mobile.Grid.Enums.DataGridViewDataErrorContexts;

namespace SYDAFEN.Mobile.Grid.Controls
{
    public class DataGridViewTextBoxEditingControl : MetadataTextBox, IDataGridViewEditingControl
    {
        public DataGridViewTextBoxEditingControl()
        {
            Visible = false;
            TextChanged -= base.OnTextChanged;
        }

        #region IDataGridViewEditingControl Members

        /// <summary>
        /// The cell style is ignored; colors come from PaintSelected instead.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // does nothing
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        /// <summary>
        /// Always false, so the editor claims no extra keys for itself.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return false;
        }

        public Cursor EditingPanelCursor { get; private set; }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The grid reads the box's formatted string, not EditingControlFormattedValue,
            // whatever the error context.
            return FormattedString;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                SelectionLength = TextLength;
            }
            SelectionStart = TextLength;
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Each call with true adds another subscription, so it should alternate with calls passing
        /// false.
        /// </summary>
        public void AttachTextChangedHandler(bool attach)
        {
            if (attach)
            {
                TextChanged += base.OnTextChanged;
            }
            else
            {
                TextChanged -= base.OnTextChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TextChanged -= base.OnTextChanged;
            }
            base.Dispose(disposing);
        }

        public override bool OnEnterKey()
        {
            // A read-only grid treats Enter as handled without running the base Enter behaviour.
            bool processed = EditingControlDataGridView.ReadOnly;
            if (!processed)
            {
                processed = base.OnEnterKey();
            }
            return processed;
        }

        protected override void OnGotFocus(object sender, EventArgs e)
        {
            MetadataForm metadataForm = EditingControlDataGridView.GetParentOfType<MetadataForm>();
            if (metadataForm != null)
            {
                metadataForm.FocusedMetadataGridView = EditingControlDataGridView;
            }

            if (Metadata != null && Metadata.ToolTip != null)
            {
                _ToolTip.Set(Metadata.ToolTip.Text(Text, this));
            }

            // The repaint is queued with BeginInvoke so it runs after the current focus message
            // has been processed.
            BeginInvoke(new Action(PaintSelected));
        }

        protected override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The base handler gets the key first; Enter is handled here only if the base left it
            // unhandled.
            base.OnKeyDown(sender, e);

            if (!e.Handled)
            {
                switch (e.KeyValue)
                {
                    case (int)Keys.Enter:
                        e.Handled = OnEnterKey();
                        if (e.Handled)
                        {
                            // Under Mono the closed lookup dialog leaves no control focused: the editor takes the keys again.
                            Focus();
                            SelectAll();
                        }
                        break;
                }

                if (!e.Handled)
                {
                    // Keys nobody handled, including an unprocessed Enter, go on to the grid, for
                    // example for navigation.
                    EditingControlDataGridView.OnKeyDown(sender, e);
                }
            }
        }

        protected override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Metadata key handling is skipped for read-only boxes, for a period taken as a
            // default value, and for '\r' and the characters 12 and 14.
            if (Metadata != null && !ReadOnly && !PeriodHasDefaultValue(e.KeyChar) && e.KeyChar != '\r' && e.KeyChar != (char)12 && e.KeyChar != (char)14)
            {
                e.OnMetadataControlKeyPress(Metadata);
                if (!e.Handled)
                {
                    // The key-up metadata step is queued so it runs after the key press has
                    // updated the text; the async result is kept in _OnMetadataControlKeyUpResult.
                    _OnMetadataControlKeyUpResult = BeginInvoke(new Action(() => _KeyDownArgs.OnMetadataControlKeyUp(this, Metadata)));
                }
            }
        }

        protected override void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Handled)
            {
                EditingControlDataGridView.OnKeyUp(sender, e);
            }
        }

        protected override void OnLostFocus(object sender, EventArgs e)
        {
            // The form's focused grid is cleared only when the grid reports it is on its last
            // section.
            if (EditingControlDataGridView.IsOnLastSection)
            {
                MetadataForm metadataForm = EditingControlDataGridView.GetParentOfType<MetadataForm>();
                if (metadataForm != null)
                {
                    metadataForm.FocusedMetadataGridView = null;
                }
            }

            BeginInvoke(new Action(PaintSelected));
        }

        private void PaintSelected()
        {
            // Focus gain and loss both paint with the same theme colors.
            BackColor = Common.Processor.View.Core.Theme.SelectedBackColor;
            ForeColor = Common.Processor.View.Core.Theme.ReverseForeColor;
            Invalidate();
        }
    }
}
