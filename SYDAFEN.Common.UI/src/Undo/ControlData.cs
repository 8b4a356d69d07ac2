/*
 * Value to restore, plus the grid cell it belongs to, if any.
 */
using System.Windows.Forms;
namespace SYDAFEN.Common.UI.Undo
{
	public class ControlData
	{
		public DgvCell DgvCell { get; set; }

		public object Value { get; set; }
	}
}
