/*
 * Undo entry: the stored value plus the control that restores it.
 */
using System.Windows.Forms;
namespace SYDAFEN.Common.UI.Undo
{
	public class UndoData : ControlData
	{
		public IUndoable Undo { get; set; }
	}
}
