/*
 * Marks the tree and shrub species code picker with the TreeAndShrubSpecies lookup source and sets
 * its title and tooltip, using an empty string as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("TreeAndShrubSpecies")]
    public class TreeAndShrubSpeciesCodeViewMetadata : CodeViewMetadata
    {
        public TreeAndShrubSpeciesCodeViewMetadata()
        {
            Label = "Select Tree and Shrub Species";
            DefaultCode = string.Empty;
            this.ToolTip = new TextToolTip("Select a tree and shrub species.");
        }
    }
}
