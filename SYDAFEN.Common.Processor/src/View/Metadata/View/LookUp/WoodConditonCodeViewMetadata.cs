/*
 * Links the "WoodCondition" lookup source to a wood condition selection prompt and tooltip, and
 * sets "1" as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("WoodCondition")]
    public class WoodConditonCodeViewMetadata : CodeViewMetadata {
        public WoodConditonCodeViewMetadata() {
            Label = "Select Wood Condition";
            DefaultCode = "1";
            ToolTip = new TextToolTip("Select a wood condition.");
        }
    }
}
