/*
 * Undo event on the event aggregator, carrying an UndoEventPayload, with Push, Pop, Remove and
 * Clear of UndoData; it is disposable.
 */
namespace SYDAFEN.Common.UI.EventAggregator.UndoRedo
{
    using System;
    using SYDAFEN.Common.UI.Undo;
    using SYDAFEN.Common.Utility.EventAggregator.Core;

    public interface IUndo : IPayloadEvent<UndoEvent, UndoEventPayload>, IDisposable
    {
        void Clear();

        void Pop();

        void Push(UndoData data);

        void Remove(UndoData data);
    }
}
