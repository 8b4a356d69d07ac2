/*
 * Row and column position identifying a grid cell in undo entries.
 */
using System.Windows.Forms;
namespace SYDAFEN.Common.UI.Undo
{
	public class DgvCell
	{
		public int ColumnIndex { get; set; }

		public int RowIndex { get; set; }
	}
}
