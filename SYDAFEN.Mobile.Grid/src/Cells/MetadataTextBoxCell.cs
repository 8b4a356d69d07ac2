/*
 * Cell for metadata-driven text columns that routes keystrokes through the column's metadata and
 * turns the editing text box's text-changed handling on and off with focus. OnKeyDown only saves
 * the key-down arguments. OnKeyPress applies the metadata key-press rules first. If the press is
 * left unhandled, it posts a key-up step that reuses those saved arguments, so that step runs
 * after the current key handling has returned.
 */
using System.Windows.Forms;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Controls;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Panels;
using SYDAFEN.Mobile.Grid.Row;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;
using DataGridViewRow = SYDAFEN.Mobile.Grid.Row.DataGridViewRow;
using DataGridViewTextBoxEditingControl = SYDAFEN.Mobile.Grid.Controls.DataGridViewTextBoxEditingControl;

namespace SYDAFEN.Mobile.Grid.Cells
{
    public class MetadataTextBoxCell : DataGridViewDataCell
    {
        private MetadataTextBoxColumn _column;

        private KeyEventArgs _keyEventArgs;

        public MetadataTextBoxCell(DataGridViewColumn owningColumn, DataGridViewRow owningRow, DataGridViewPanel owningPanel)
            : base(owningColumn,owningRow,owningPanel)
        { } 

        private MetadataTextBoxColumn Column
        {
            // The owning column is cast once and cached; the cast throws InvalidCastException when
            // the owning column is not a MetadataTextBoxColumn.
            get { return _column ?? (_column = (MetadataTextBoxColumn)OwningColumn); }
        }

        public override void OnEnter(int rowIndex, bool throughMouse)
        {
            base.OnEnter(rowIndex, throughMouse);
            // The handler is attached only when an editing control exists and the cell is editable
            // and visible, and OnLeave checks the same condition so each attach is paired with a
            // detach.
            if (Control != null && !ReadOnly && Visible)
                ((DataGridViewTextBoxEditingControl)Control).AttachTextChangedHandler(true);
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            // Base handling is not called; the saved arguments are needed later by the callback
            // that OnKeyPress posts.
            _keyEventArgs = e;
        }

        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            e.OnMetadataControlKeyPress(Column.Metadata);
            // BeginInvoke defers the metadata key-up step until the current key press has finished
            // being processed.
            if (!e.Handled && DataGridView.EditingControl != null)
                DataGridView.BeginInvoke(
                    new System.Action(() => _keyEventArgs.OnMetadataControlKeyUp(DataGridView.EditingControl, Column.Metadata)));
        }

        public override void OnLeave(int rowIndex)
        {
            // This check matches the one in OnEnter.
            if (Control != null && !ReadOnly && Visible)
                ((DataGridViewTextBoxEditingControl)Control).AttachTextChangedHandler(false);
            // The handler is detached before the base leave logic runs.
            base.OnLeave(rowIndex);
        }
    }
}
