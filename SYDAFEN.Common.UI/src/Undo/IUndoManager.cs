/*
 * Declares an undo manager contract that pushes, pops, removes and clears undo entries, and checks
 * for them.
 */
using SYDAFEN.Common.UI.Undo;

namespace SYDAFEN.Common.UI.Undo
{
    public interface IUndoManager
    {
        void Push(UndoData data);
        void Pop();
        void Remove(UndoData data);
        void Clear();
        bool HasUndoFor(IUndoable undoable);
        bool HasUndoFor(UndoData undoData);
    }
}
