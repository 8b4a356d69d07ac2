namespace SYDAFEN.Mobile.Grid.Enums
{
	/// <summary>
	/// How the grid sizes its columns; the grid keeps the metadata widths whatever is set.
	/// </summary>
	public enum DataGridViewAutoSizeColumnsMode
	{
		NotSet, None, AllCellsExceptHeader, AllCells, DisplayedCellsExceptHeader, DisplayedCells, ColumnHeader, Fill
	}
}
