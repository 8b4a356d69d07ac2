/*
 * Links the "HerbAndMossSpecies" lookup source to a selection prompt and tooltip for herb and moss
 * species, and leaves the default code as an empty string.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("HerbAndMossSpecies")]
    public class HerbAndMossSpeciesCodeViewMetadata : CodeViewMetadata {
        public HerbAndMossSpeciesCodeViewMetadata() {
            Label = "Select Herb and Moss Species";
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip("Select a herb and moss species.");
        }
    }
}
