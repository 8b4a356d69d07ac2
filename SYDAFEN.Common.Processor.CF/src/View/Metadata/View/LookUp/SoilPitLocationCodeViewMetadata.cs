/*
 * Configures the soil pit location picker for the SoilPitLocation lookup source, with code OS as
 * default, a label and a fixed tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilPitLocation")]
    public class SoilPitLocationCodeViewMetadata : CodeViewMetadata
    {
        public SoilPitLocationCodeViewMetadata()
        {
            Label = "Select Pit Location";
            DefaultCode = "OS";
            ToolTip = new TextToolTip("Select a pit location.");
        }
    }
}
