/*
 * Picker metadata for vegetative regeneration codes: the attribute names the lookup source that
 * fills the list, and the constructor sets the label, an empty default and the tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("VegetativeRegeneration")]
    public class VegetativeRegenerationCodeViewMetadata : CodeViewMetadata {
        public VegetativeRegenerationCodeViewMetadata() {
            Label = "Select Vegetative Regeneration";
            // An empty default leaves the regeneration picker unselected at start.
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip("Select a vegetative regeneration.");
        }
    }
}
