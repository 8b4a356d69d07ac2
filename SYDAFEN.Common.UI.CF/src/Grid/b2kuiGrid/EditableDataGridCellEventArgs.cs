/*
 * Identifies a grid cell by its column object, its column index and its row index.
 */
namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    public class EditableDataGridCellEventArgs
    {
        public EditableColumnBase Column { get; set; }
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
    }
}
