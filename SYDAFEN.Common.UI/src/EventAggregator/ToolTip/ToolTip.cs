/*
 * Carries tooltip state over the event aggregator. ToolTipChange builds a ToolTipPayload on each
 * call and publishes it. The Set overloads mark the payload as entered, with an optional error
 * type and exclaim flag. Clear publishes the shared Leave payload.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.ToolTip
{
    public class ToolTipPayload
    {
        /// <summary>
        /// This single instance is published on every Clear, so subscribers all get the same
        /// object, and changing its properties would change every later Clear.
        /// </summary>
        public static readonly ToolTipPayload Leave = new ToolTipPayload
        {
            Left = true,
            ToolTip = string.Empty
        };

        public bool Entered { get; set; }

        public ErrorType? ErrorType { get; set; }

        public bool Exclaim { get; set; }

        public bool Left { get; set; }

        public string ToolTip { get; set; }

        /// <summary>
        /// Compares only Exclaim, ErrorType and ToolTip and ignores Entered and Left, so Leave
        /// equals the payload from Set(""); other must not be null.
        /// </summary>
        public bool Equals(ToolTipPayload other)
        {
            return Exclaim == other.Exclaim && ErrorType == other.ErrorType && ToolTip == other.ToolTip;
        }
    }

    public class ToolTipChangeEvent : PubSubEvent<ToolTipPayload>
    {
    }

    public class ToolTipChange : PayloadEvent<ToolTipChangeEvent, ToolTipPayload>, IToolTipChange
    {
        public ToolTipChange(IEventAggregator eventAggregator) : base(eventAggregator) {}

        public void Clear()
        {            
            Publish(ToolTipPayload.Leave);
        }

        public void Set(string toolTip)
        {
            Publish(new ToolTipPayload {ToolTip = toolTip, Entered = true});
        }

        public void Set(string toolTip, ErrorType error)
        {
            Publish(new ToolTipPayload { ToolTip = toolTip, Entered = true , ErrorType = error});
        }

        public void Set(string toolTip, ErrorType error, bool exclaim)
        {
            Publish(new ToolTipPayload { ToolTip = toolTip, Entered = true, ErrorType = error, Exclaim=exclaim});
        }
    }
}
