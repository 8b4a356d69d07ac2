/*
 * Defines the disturbance lookup field for the "Disturbance" code set, with its label and tooltip;
 * its default code is an empty string rather than a listed code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("Disturbance")]
    public class DisturbanceCodeViewMetadata : CodeViewMetadata
    {
        public DisturbanceCodeViewMetadata()
        {
            this.Label = "Select Disturbance";
            this.DefaultCode = string.Empty;
            this.ToolTip = new TextToolTip("Select a disturbance.");
        }
    }
}
