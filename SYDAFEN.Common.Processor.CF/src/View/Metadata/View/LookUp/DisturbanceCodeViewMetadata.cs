/*
 * Marks the disturbance code picker with the Disturbance lookup source and sets its title and
 * tooltip, using an empty string as the default code rather than null.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("Disturbance")]
    public class DisturbanceCodeViewMetadata : CodeViewMetadata
    {
        public DisturbanceCodeViewMetadata()
        {
            Label = "Select Disturbance";
            DefaultCode = string.Empty;
            this.ToolTip = new TextToolTip("Select a disturbance.");
        }
    }
}
