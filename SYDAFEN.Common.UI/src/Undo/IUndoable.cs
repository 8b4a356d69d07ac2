namespace SYDAFEN.Common.UI.Undo
{
    /// <summary>
    /// A control whose value can be changed.
    /// </summary>
    public interface IUndoable
    {
        /// <summary>
        /// The implementing class should set its value to be same as value stored in the data.
        /// </summary>
        /// <param name="data"> The previous value for a control.</param>
        void OnUndo(ControlData data);
    }
}
