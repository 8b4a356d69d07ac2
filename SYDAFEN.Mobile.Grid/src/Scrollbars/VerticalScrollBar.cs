/*
 * A WinForms vertical scroll bar that keeps the grid it was built for in a protected field.
 */
using System.Windows.Forms;

namespace SYDAFEN.Mobile.Grid.Scrollbars
{
	using SYDAFEN.Mobile.Grid.Core;

	public class VerticalScrollBar : VScrollBar
	{
		#region Fields

		protected DataGridView _DataGridView;

		#endregion

		#region Constructors Destructors

		public VerticalScrollBar( DataGridView dataGridView )
		{
			_DataGridView = dataGridView;
		}

		#endregion
	}
}
