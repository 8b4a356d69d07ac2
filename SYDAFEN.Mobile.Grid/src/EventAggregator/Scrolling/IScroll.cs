using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Mobile.Grid.EventAggregator.Scrolling
{
    /// <summary>
    /// Scroll channel the grid publishes its scroll bar positions on; the panels subscribe to it.
    /// </summary>
    public interface IScroll : IPayloadEvent<ScrollEvent, ScrollPayload>
    {
    }
}
