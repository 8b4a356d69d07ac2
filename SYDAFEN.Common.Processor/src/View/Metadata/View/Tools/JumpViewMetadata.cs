/*
 * Describes the jump dialog: a label, tag and tooltip for the view, and two positive-integer entry
 * controls, one for a tree number and one for a sector number.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    public class JumpViewMetadata : ViewMetadata
    {
        public JumpViewMetadata()
        {
            Label = "Jump to Tree ...";
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
        }
        /// <summary>
        /// The tree number takes MaxLen 5 and the sector number MaxLen 2. Both are rebuilt on each
        /// read.
        /// </summary>
        public ControlMetadata JumpTarget => new ControlMetadata { Label = "Jump to Tree Number: ", MaxLen = 5, NumericType = Numeric.PosIntegral, ToolTip = new TextToolTip("Type the tree number and press Enter") };
        public ControlMetadata SectorTarget => new ControlMetadata { Label = "Jump to Sector Number: ", MaxLen = 2, NumericType = Numeric.PosIntegral, ToolTip = new TextToolTip("Type the sector number and press Enter") };
    }
}
