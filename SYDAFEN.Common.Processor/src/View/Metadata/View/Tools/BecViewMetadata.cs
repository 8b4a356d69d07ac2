/*
 * Describes the view for an observed BEC entry. The constructor gives the view its label, and the
 * tag and tooltip copy that label. Four properties each describe one visible control.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    public class BecViewMetadata : ViewMetadata
    {
        public BecViewMetadata()
        {
            Label = "Observed BEC";
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
        }
        

        /// <summary>
        /// Each control property builds a fresh ControlMetadata on every read, so changes made to a
        /// returned object are not kept. Name and Tag share one value, and Label and tooltip share
        /// another.
        /// </summary>
        public ControlMetadata Phase => new ControlMetadata { Label = "Phase", Name = "BgcPhase", ToolTip = new TextToolTip("Phase"), Tag = "BgcPhase", IsVisible = true };
        public ControlMetadata Subzone => new ControlMetadata { Label = "Subzone", Name = "BgcSubzone", ToolTip = new TextToolTip("Subzone"), Tag = "BgcSubzone", IsVisible = true };
        public ControlMetadata Variant => new ControlMetadata { Label = "Variant", Name = "BgcVariant", ToolTip = new TextToolTip("Variant"), Tag = "BgcVariant", IsVisible = true };
        public ControlMetadata Zone => new ControlMetadata { Label = "Zone", Name = "BgcZone", ToolTip = new TextToolTip("Zone"), Tag = "BgcZone", IsVisible = true };
    }
}
