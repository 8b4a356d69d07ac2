/*
 * Defines the soil texture lookup field, tied by its LookupSource attribute to the "SoilTexture"
 * code set, giving its prompt label, tooltip text and default code "L".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SoilTexture")]
    public class SoilTextureCodeViewMetadata : CodeViewMetadata
    {
        public SoilTextureCodeViewMetadata()
        {
            this.Label = "Select Soil Texture";
            this.DefaultCode = "L";
            this.ToolTip = new TextToolTip("Select a soil texture.");
        }
    }
}
