/*
 * Control data that carries an IUndoable alongside the base ControlData.
 */
using SYDAFEN.Common.UI.Grid.CommandEditor.ControlData;

namespace SYDAFEN.Common.UI.Undo
{
    public class UndoData : ControlData
    {
        public IUndoable Undo { get; set; }
    }
}
