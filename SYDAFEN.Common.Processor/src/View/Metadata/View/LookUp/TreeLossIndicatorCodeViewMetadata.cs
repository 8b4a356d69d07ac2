/*
 * Links the "TreeLossIndicator" lookup source to a selection prompt and tooltip for tree loss
 * indicators, and sets "D" as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("TreeLossIndicator")]
    public class TreeLossIndicatorCodeViewMetadata : CodeViewMetadata {
        public TreeLossIndicatorCodeViewMetadata() {
            Label = "Select Tree Loss Indicator";
            DefaultCode = "D";
            ToolTip = new TextToolTip("Select a tree loss indicator.");
        }
    }
}
