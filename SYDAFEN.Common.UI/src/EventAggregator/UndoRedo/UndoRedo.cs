/*
 * Publishes undo commands over the event aggregator, encoded in two payload fields: Clear alone
 * from Clear(), an empty payload from Pop(), UndoData alone from Push, and both together from
 * Remove.
 */
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.UndoRedo
{
    public class UndoEvent : PubSubEvent<UndoEventPayload>
    {
    }

    public class UndoEventPayload
    {
        public bool Clear { get; set; }

        public UndoData UndoData { get; set; }
    }

    public class Undo : PayloadEvent<UndoEvent, UndoEventPayload>, IUndo
    {
        public Undo(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public void Clear()
        {
            Publish(new UndoEventPayload {Clear = true});
        }

        public void Pop()
        {
            Publish(new UndoEventPayload());
        }

        public void Push(UndoData data)
        {
            Publish(new UndoEventPayload { UndoData = data });
        }

        /// <summary>
        /// Differs from Clear() only by the non-null UndoData, so passing null here publishes the
        /// same payload as Clear().
        /// </summary>
        public void Remove(UndoData data)
        {
            Publish(new UndoEventPayload { Clear = true, UndoData = data });
        }
    }
}
