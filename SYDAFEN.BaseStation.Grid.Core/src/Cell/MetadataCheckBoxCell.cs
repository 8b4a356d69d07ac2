/*
 * Check box cell that inherits read-only from its row and column, and raises the grid's
 * dirty-state notification after every key press.
 */
using SYDAFEN.BaseStation.Grid.Core.Column;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core.Cell
{
    public class MetadataCheckBoxCell : DataGridViewCheckBoxCell
    {
        private MetadataCheckBoxColumn _column;
        private MetadataCheckBoxColumn Column => _column ?? (_column = (MetadataCheckBoxColumn)OwningColumn);
        public override bool ReadOnly
        {
            get => OwningRow.ReadOnly || OwningColumn.ReadOnly || base.ReadOnly;
            set => base.ReadOnly = value;
        }

        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            base.OnKeyPress(e, rowIndex);

            // Runs after the base handling, so any toggle the key made is already applied when the
            // grid is told the cell is dirty.
            DataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
