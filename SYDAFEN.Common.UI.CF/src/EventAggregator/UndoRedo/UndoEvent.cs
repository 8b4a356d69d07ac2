/*
 * Event-aggregator message carrying UndoData and a Clear flag, published through UndoEvent.
 */
using SYDAFEN.Common.UI.Undo;

using SYDAFEN.Common.Utility.EventAggregator.Core;


namespace SYDAFEN.Common.UI.EventAggregator.UndoRedo
{
    public class UndoEventPayload
    {
        public bool Clear { get; set; }
        public UndoData UndoData { get; set; }
    }

    public class UndoEvent : PubSubEvent<UndoEventPayload> { }
}
