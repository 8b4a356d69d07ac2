namespace SYDAFEN.Common.UI.Undo
{
    /// <summary>
    /// Implemented by controls that restore their own state when an undo entry is popped.
    /// </summary>
    public interface IUndoable
    {
        /// <summary>
        /// This method is called as a result of the Undo Button Pressed For a specific change
        /// </summary>
        /// <param name="data"></param>
        void OnUndo(ControlData data);
    }
}
