/*
 * Delegates for the editable grid's button-click, cell-edit, validating and value-changed events,
 * plus the Direction enum for moving between cells.
 */
namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    public delegate void ButtonCellClickEventHandler(ButtonCellClickEventArgs e);

    public delegate void CellEditEventHandler(EditableColumnBase sender, CellEditEventArgs e);

    public enum Direction
    {
        /// <summary>
        /// Left is fixed at 0, so Down, Up and Right take 1, 2 and 3.
        /// </summary>
        Left = 0,
        Down,
        Up,
        Right
    }

    public delegate void EditableDataGridCellValidatingEventHandler(object sender, EditableDataGridCellValidatingEventArgs e);

    public delegate void EditableDataGridCellValueChangedEventHandler(object sender, EditableDataGridCellEventArgs e);
}
