/*
 * Code picker metadata linked by LookupSource to the "ModifyingProcess" lookup. It sets "N" as
 * DefaultCode and gives its own label and tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
	[LookupSource("ModifyingProcess")]
	public class ModifyingProcessCodeViewMetadata : CodeViewMetadata
	{
		public ModifyingProcessCodeViewMetadata()
		{
			Label = "Select Modifying Process";
			DefaultCode = "N";

		    ToolTip = new TextToolTip("Select a modifying process.");
		}
 
	}
}
