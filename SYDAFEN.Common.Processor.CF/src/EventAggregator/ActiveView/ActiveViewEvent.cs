using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.EventAggregator.ActiveView
{
    /// <summary>
    /// The generic payload used to publish view lifecycle methods.
    /// </summary>
    public class ActiveViewEvent : PubSubEvent<ActiveViewPayload>
    {
    }
}
