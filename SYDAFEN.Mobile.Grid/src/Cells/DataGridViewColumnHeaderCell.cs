/*
 * Column header cell that adds nothing to its header-cell base, passing its column and panel
 * straight through.
 */
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Enums;
using SYDAFEN.Mobile.Grid.Panels;

namespace SYDAFEN.Mobile.Grid.Cells
{
	public class DataGridViewColumnHeaderCell : DataGridViewHeaderCell
	{
		public DataGridViewColumnHeaderCell(DataGridViewColumn owningColumn, DataGridViewPanel owningPanel) : base(owningColumn, owningPanel) { }
	}
}
