/*
 * Links the "VegetativeCoverOrigin" lookup source to a selection prompt and tooltip for vegetative
 * cover origin, and leaves the default code as an empty string.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("VegetativeCoverOrigin")]
    public class VegetativeCoverOriginCodeViewMetadata : CodeViewMetadata {
        public VegetativeCoverOriginCodeViewMetadata() {
            Label = "Select Vegetative Cover Origin";
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip("Select a vegetative cover origin.");
        }
    }
}
