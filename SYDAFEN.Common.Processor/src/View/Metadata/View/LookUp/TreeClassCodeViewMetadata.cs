/*
 * Links the "TreeClass" lookup source to a tree class prompt and tooltip, sets IsNullable, and
 * sets "R" as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("TreeClass")]
    public class TreeClassCodeViewMetadata : CodeViewMetadata {
        public TreeClassCodeViewMetadata() {
            IsNullable = true;
            Label = "Select Tree Class";
            DefaultCode = "R";
            ToolTip = new TextToolTip("Select a tree class.");
        }
    }
}
