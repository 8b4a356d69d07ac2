/*
 * Links the "TreeLossIndicatorLocation" lookup source to a selection prompt and tooltip for loss
 * indicator locations, sets IsNullable, and sets "1" as the default code.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp {
    [LookupSource("TreeLossIndicatorLocation")]
    public class TreeLossIndicatorLocationCodeViewMetadata : CodeViewMetadata {
        public TreeLossIndicatorLocationCodeViewMetadata() {
            IsNullable = true;
            Label = "Select Tree Loss Indicator Location";
            DefaultCode = "1";
            ToolTip = new TextToolTip("Select a tree loss indicator location.");
        }
    }
}
