/*
 * Describes one tree loss indicator row on top of TreeLossIndicatorVmMetadata. Each control wraps
 * the matching ClassMetadata entry and adds a label, tooltip, length and format.
 * TreeLossIndicatorVmsViewMetadata inherits these properties and turns them into grid columns.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using static SYDAFEN.Common.Processor.View.Metadata.Core.ControlMetadata;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class TreeLossIndicatorVmViewMetadata : ClassViewMetadata<TreeLossIndicatorVmMetadata>
    {

        public TreeLossIndicatorVmViewMetadata()
        {
            Label = "Tree Loss Indicator";
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
        }
        
        /// <summary>
        /// Code and TreeLossIndicatorLocation set HasTool, and the other three controls do not.
        /// </summary>
        public ControlMetadata Code => new ControlMetadata(ClassMetadata.Code) { HasTool = true, Label = "Code", MaxLen = 0x3, ToolTip = new TextToolTip("Enter the tree loss indicator code.") };
        public ControlMetadata Frequency => new ControlMetadata(ClassMetadata.Frequency) { Label = "Fq", MaxLen = 0x3, ToolTip = new TextToolTip("Enter the frequency.") };
        public ControlMetadata LocationFrom => new ControlMetadata(ClassMetadata.LocationFrom) { Format = "F1", Label = "From", MaxLen = 0x5, ToolTip = new TextToolTip("Enter the from measurement.") };
        /// <summary>
        /// LocationTo sets no MaxLen, unlike the 5 on LocationFrom, so its limit is whatever the
        /// ClassMetadata entry or the defaults give.
        /// </summary>
        public ControlMetadata LocationTo => new ControlMetadata(ClassMetadata.LocationTo) { Format = "F1", Label = "To", ToolTip = new TextToolTip("Enter the to measurement.") };
        public ControlMetadata TreeLossIndicatorLocation => new ControlMetadata(ClassMetadata.TreeLossIndicatorLocation) { Format = "F1", HasTool = true, Label = "Loc.", MaxLen = new int?(1), ToolTip = new TextToolTip("Enter the location code.") };
    }
}
