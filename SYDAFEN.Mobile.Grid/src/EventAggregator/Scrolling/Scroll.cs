/*
 * Event-aggregator event whose messages carry a ScrollPayload; its behaviour comes entirely from
 * PayloadEvent.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Mobile.Grid.EventAggregator.Scrolling
{
    public class Scroll : PayloadEvent<ScrollEvent, ScrollPayload>, IScroll
    {
        public Scroll(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }
    }
} 
