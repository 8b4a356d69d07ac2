/*
 * Links the "TreeAndShrubSpecies" lookup source to a selection prompt and tooltip for tree and
 * shrub species, and leaves the default code as an empty string.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("TreeAndShrubSpecies")]
    public class TreeAndShrubSpeciesCodeViewMetadata : CodeViewMetadata {
        public TreeAndShrubSpeciesCodeViewMetadata() {
            Label = "Select Tree and Shrub Species";
            DefaultCode = string.Empty;
            ToolTip = new TextToolTip("Select a tree and shrub species.");
        }
    }
}
