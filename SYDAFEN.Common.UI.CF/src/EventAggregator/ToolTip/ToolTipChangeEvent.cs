/*
 * Publish/subscribe event type whose messages carry a ToolTipPayload.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.ToolTip
{
    public class ToolTipChangeEvent : PubSubEvent<ToolTipPayload>
    {
    }
}
