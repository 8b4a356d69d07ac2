/*
 * Undo stack contract: Push, Pop, Remove and Clear of UndoData, with lookups by undoable or by
 * data.
 */
namespace SYDAFEN.Common.UI.Undo
{
    public interface IUndoManager
    {
        void Clear();

        bool HasUndoFor(IUndoable undoable);

        bool HasUndoFor(UndoData undoData);

        void Pop();

        void Push(UndoData data);

        void Remove(UndoData data);
    }
}
