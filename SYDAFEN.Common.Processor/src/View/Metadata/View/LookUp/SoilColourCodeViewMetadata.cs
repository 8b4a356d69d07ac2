/*
 * Defines the soil colour lookup field, tied by its LookupSource attribute to the "SoilColour"
 * code set, giving its prompt label, tooltip text and default code "M".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilColour")]
    public class SoilColourCodeViewMetadata : CodeViewMetadata
    {
        public SoilColourCodeViewMetadata()
        {
            this.Label = "Select Soil Colour";
            this.DefaultCode = "M";
            this.ToolTip = new TextToolTip("Select a soil colour.");
        }
    }
}
