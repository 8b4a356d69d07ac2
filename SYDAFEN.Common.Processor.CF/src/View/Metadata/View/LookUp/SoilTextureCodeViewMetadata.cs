/*
 * Dialog metadata for choosing a soil texture from the "SoilTexture" lookup.
 */
using       SYDAFEN.Common.Domain.Attributes;
using       SYDAFEN.Common.Processor.View.ToolTip;

namespace   SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("SoilTexture")]
    public class SoilTextureCodeViewMetadata : CodeViewMetadata {
        public SoilTextureCodeViewMetadata() {
            Label = "Select Soil Texture";
            // This code is selected when the dialog opens.
            DefaultCode = "L";
            ToolTip = new TextToolTip(
                "Select a soil texture."
            );
        }
    }
}
