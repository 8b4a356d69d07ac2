/*
 * Links the "TreeSpecies" lookup source to a tree species selection prompt and tooltip, and sets
 * "S" as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("TreeSpecies")]
    public class TreeSpeciesCodeViewMetadata : CodeViewMetadata {
        public TreeSpeciesCodeViewMetadata() {
            Label = "Select Tree Species";
            DefaultCode = "S";
            ToolTip = new TextToolTip("Select a tree species.");
        }
    }
}
