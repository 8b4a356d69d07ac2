/*
 * Picker metadata for the TreeLossIndicatorLocation lookup. It allows an empty choice, offers "1"
 * as the default code and supplies a label and a tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
	[LookupSource("TreeLossIndicatorLocation")]
	public class TreeLossIndicatorLocationCodeViewMetadata : CodeViewMetadata
	{
		public TreeLossIndicatorLocationCodeViewMetadata()
		{
			IsNullable = true;
			Label = "Select Tree Loss Indicator Location";
			DefaultCode = "1";
			ToolTip = new TextToolTip("Select a tree loss indicator location.");
		}
	}
}
