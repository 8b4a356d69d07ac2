/*
 * Links the "WildlifeUse" lookup source to a wildlife use selection prompt and tooltip, and sets
 * "C" as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("WildlifeUse")]
    public class WildLifeUseCodeViewMetadata : CodeViewMetadata {
        public WildLifeUseCodeViewMetadata() {
            Label = "Select Wildlife Use";
            DefaultCode = "C";
            ToolTip = new TextToolTip("Select a wildlife use.");
        }
    }
}
