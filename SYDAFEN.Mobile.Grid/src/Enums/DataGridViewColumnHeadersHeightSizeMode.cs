/*
 * Three column header height modes: enable resizing, disable resizing, auto size.
 */
namespace SYDAFEN.Mobile.Grid.Enums
{
	public enum DataGridViewColumnHeadersHeightSizeMode
	{
		EnableResizing, DisableResizing, AutoSize
	}
}
