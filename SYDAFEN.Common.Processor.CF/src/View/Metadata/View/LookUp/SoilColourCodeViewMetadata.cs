/*
 * Configures the SoilColour lookup picker, giving its title, tooltip and "M" as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilColour")]
    public class SoilColourCodeViewMetadata : CodeViewMetadata
    {
        public SoilColourCodeViewMetadata()
        {
            Label = "Select Soil Colour";
            DefaultCode = "M";
            ToolTip = new TextToolTip("Select a soil colour.");
        }
    }
}
