/*
 * Dialog metadata for choosing a herb and moss species from the "HerbAndMossSpecies" lookup. The
 * default code is empty, so no code is preselected.
 */
using       SYDAFEN.Common.Domain.Attributes;
using       SYDAFEN.Common.Processor.View.ToolTip;
namespace   SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("HerbAndMossSpecies")]
    public class HerbAndMossSpeciesCodeViewMetadata : CodeViewMetadata {
        public HerbAndMossSpeciesCodeViewMetadata() {
            Label = "Select Herb and Moss Species";
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip(
                "Select a herb and moss species."
            );
        }
    }
}
