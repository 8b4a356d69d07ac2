/*
 * Links the "VegetativeSpecies" lookup source to a selection prompt and tooltip for vegetative
 * species, and leaves the default code as an empty string.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("VegetativeSpecies")]
    public class VegetativeSpeciesCodeViewMetadata : CodeViewMetadata {
        public VegetativeSpeciesCodeViewMetadata() {
            Label = "Select Vegetative Species";
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip("Select a vegetative species.");
        }
    }
}
