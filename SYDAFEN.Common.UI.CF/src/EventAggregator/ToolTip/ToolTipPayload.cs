/*
 * Carries tool tip state through the event aggregator. Leave is one shared instance marking the
 * pointer as gone, with empty text. Equals compares only Exclaim, ErrorType and ToolTip, ignoring
 * Entered and Left.
 */
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.UI.EventAggregator.ToolTip
{
	public class ToolTipPayload
	{
		public static readonly ToolTipPayload Leave = new ToolTipPayload { Left = true, ToolTip = string.Empty};
		public bool Entered { get; set; }

		public bool Left { get; set; }

		public string ToolTip { get; set; }

		public ErrorType? ErrorType { get; set; }

		public bool Exclaim { get; set; }

		public bool Equals(ToolTipPayload other)
		{
			return Exclaim == other.Exclaim && ErrorType == other.ErrorType && ToolTip == other.ToolTip;
		}
	}
}
