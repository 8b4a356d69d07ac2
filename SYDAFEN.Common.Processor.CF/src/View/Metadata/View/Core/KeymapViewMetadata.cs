/*
 * Sets the label, the tag and the tooltip text all to the same empty string.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Mobile.Utility.StringExtensions;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Core
{
	public class KeymapViewMetadata : ViewMetadata
	{
		public KeymapViewMetadata()
		{
			Label = string.Empty;
			Tag = Label;
			ToolTip = new TextToolTip(Label);
		}
	}
}
