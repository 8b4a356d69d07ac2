/*
 * Picker metadata for the LandCoverClass lookup, giving a label, a tooltip and "V" as the default
 * code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
	[LookupSource("LandCoverClass")]
	public class LandCoverClassCodeViewMetadata : CodeViewMetadata
	{
		public LandCoverClassCodeViewMetadata()
		{
			Label = "Select Land Cover Component";
			DefaultCode = "V";
			ToolTip = new TextToolTip("Select a land cover component.");
		}
	}
}
