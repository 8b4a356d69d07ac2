/*
 * Data sent with a scroll event: the grid id, whether the scroll is horizontal, and the location.
 */
namespace SYDAFEN.Mobile.Grid.EventAggregator.Scrolling
{
    public class ScrollPayload
    {
        public string GridId { get; set; }

        public bool IsHorizontal { get; set; }

        public int Location { get; set; }
    }
}
