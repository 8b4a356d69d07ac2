/*
 * Links the "WildlifeSpecies" lookup source to a wildlife species selection prompt and tooltip,
 * and sets "B" as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("WildlifeSpecies")]
    public class WildLifeSpeciesCodeViewMetadata : CodeViewMetadata {
        public WildLifeSpeciesCodeViewMetadata() {
            Label = "Select Wildlife Species";
            DefaultCode = "B";
            ToolTip = new TextToolTip("Select a wildlife species.");
        }
    }
}
