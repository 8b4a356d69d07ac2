/*
 * Links the "Species" lookup source to a tree species selection prompt and tooltip, and sets "S"
 * as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("Species")]
    public class SpeciesCodeViewMetadata : CodeViewMetadata {
        public SpeciesCodeViewMetadata() {
            Label = "Select Species";
            DefaultCode = "S";
            ToolTip = new TextToolTip("Select a tree species.");
        }
    }
}
