/*
 * Defines the vertical complexity lookup field, tied by its LookupSource attribute to the
 * "VerticalComplexity" code set, setting its prompt label, tooltip text and the default code "3".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("VerticalComplexity")]
    public class VerticalComplexityCodeViewMetadata : CodeViewMetadata
    {
        public VerticalComplexityCodeViewMetadata()
        {
            this.Label = "Select Vertical Complexity";
            this.DefaultCode = "3";
            this.ToolTip = new TextToolTip("Select a vertical complexity.");
        }
    }
}
