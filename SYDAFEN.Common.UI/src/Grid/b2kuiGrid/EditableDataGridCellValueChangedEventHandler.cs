namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// Handler type for when the contents of cell completes.
    /// </summary>
    public delegate void EditableDataGridCellValueChangedEventHandler(object sender, EditableDataGridCellEventArgs e); 
}
