namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// Handler type for when the user is navigating away from cell.
    /// </summary>
    public delegate void EditableDataGridCellValidatingEventHandler(object sender, EditableDataGridCellValidatingEventArgs e);
}
