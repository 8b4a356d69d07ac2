/*
 * Base for the button-style data cells. It adds a protected array of short key strings to the data
 * cell and passes its owning column, row and panel straight to the base constructor.
 */
namespace SYDAFEN.Mobile.Grid.Cells
{
	using SYDAFEN.Mobile.Grid.Columns;
	using SYDAFEN.Mobile.Grid.Panels;
	using SYDAFEN.Mobile.Grid.Row;

	public class BaseButtonCell : DataGridViewDataCell
	{
		#region Fields

		protected readonly string[] _ShortKeys = new string[] { "7", "4", "1", "0", ".", "8", "5", "2" };

		#endregion

		#region Constructors Destructors

		public BaseButtonCell( DataGridViewColumn owningColumn, DataGridViewRow owningRow, DataGridViewPanel owningPanel )
			: base( owningColumn, owningRow, owningPanel )
		{
		}
		
		#endregion
	}
}
