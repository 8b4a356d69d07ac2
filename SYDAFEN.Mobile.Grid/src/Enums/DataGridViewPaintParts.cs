namespace SYDAFEN.Mobile.Grid.Enums
{
	/// <summary>
	/// The parts of a cell a painting handler is asked to paint.
	/// </summary>
	public enum DataGridViewPaintParts
	{
		None = 0, Background = 1, Border = 2, ContentBackground = 4, ContentForeground = 8, ErrorIcon = 16, Focus = 32, SelectionBackground = 64, All = 127
	}
}
