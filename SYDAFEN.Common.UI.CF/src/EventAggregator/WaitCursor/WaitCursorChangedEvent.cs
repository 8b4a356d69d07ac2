/*
 * An event with a bool payload, published through the event aggregator when the wait cursor
 * changes.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.WaitCursor
{
    public class WaitCursorChangedEvent : PubSubEvent<bool>
    {
    }
}
