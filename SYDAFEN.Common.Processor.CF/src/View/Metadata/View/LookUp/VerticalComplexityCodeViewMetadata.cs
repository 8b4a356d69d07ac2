/*
 * Configures the VerticalComplexity lookup picker, giving its title, tooltip and "3" as the
 * default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("VerticalComplexity")]
    public class VerticalComplexityCodeViewMetadata : CodeViewMetadata
    {
        public VerticalComplexityCodeViewMetadata()
        {
            Label = "Select Vertical Complexity";
            DefaultCode = "3";
            ToolTip = new TextToolTip("Select a vertical complexity.");
        }
    }
}
