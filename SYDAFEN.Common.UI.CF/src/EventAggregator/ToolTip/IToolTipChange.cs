/*
 * Tooltip-change event on the event aggregator, carrying a ToolTipPayload; its Set overloads add
 * an ErrorType and then an exclaim flag.
 */
namespace SYDAFEN.Common.UI.EventAggregator.ToolTip
{
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Utility.EventAggregator.Core;

    public interface IToolTipChange : IPayloadEvent<ToolTipChangeEvent, ToolTipPayload>
    {
        void Clear();

        void Set(string toolTip);

        void Set(string toolTip, ErrorType error);

        void Set(string toolTip, ErrorType error, bool exclaim);
    }
}
