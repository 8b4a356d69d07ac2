/*
 * Implements IUndo by publishing an UndoEventPayload through the event aggregator. The payload
 * fields that are set encode the operation, and subscribers decide what to do with it.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;
using System.Diagnostics.CodeAnalysis;
using SYDAFEN.Common.UI.Undo;

namespace SYDAFEN.Common.UI.EventAggregator.UndoRedo
{
    /// <summary>
    /// Defines the <see cref="Undo" /> class.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "bools can be inerited")]
    public class Undo : PayloadEvent<UndoEvent, UndoEventPayload>, IUndo
    {
        public Undo(IEventAggregator eventAggregator) :
            base(eventAggregator)
        {
        }

        public void Clear()
        {
            // Clear with no data means the whole history is cleared.
            Publish(new UndoEventPayload() { Clear = true });
        }

        public void Pop()
        {
            // A payload with neither Clear nor data set stands for a pop.
            Publish(new UndoEventPayload());
        }

        public void Push(UndoData data)
        {
            // Data without Clear stands for a push.
            Publish(new UndoEventPayload() { UndoData = data });
        }

        public void Remove(UndoData data)
        {
            // Clear together with data marks the removal of one entry, which keeps it apart from
            // both a full clear and a push.
            Publish(new UndoEventPayload() { Clear = true, UndoData = data });
        }
    }
}
