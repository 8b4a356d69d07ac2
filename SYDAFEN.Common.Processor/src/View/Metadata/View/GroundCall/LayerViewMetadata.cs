/*
 * Describes how four layer fields are shown: basal area to four decimals, a read-only layer code,
 * a caption-less multiline comments box, and density captioned SPH. Each property builds a new
 * ControlMetadata from ClassMetadata on every read.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.GroundCall;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class LayerViewMetadata : Core.ClassViewMetadata<LayerMetadata>
    {
        public LayerViewMetadata()
        {
            ErrorMsg = "Unable to save the Layer data.";
            Label = "Layer";
            Tag = this.Label;
            ToolTip = new ToolTip.TextToolTip(Label);
            SaveMsg = "Saving Layer ...";
        }

        public Core.ControlMetadata BasalArea
        {
            get
            {
                // F4 keeps four decimal places, so 1.5 would read 1.5000.
                return new Core.ControlMetadata(ClassMetadata.BasalArea)
                {
                    Format = "F4",
                    ToolTip = new ToolTip.TextToolTip("Enter " + this.Name)
                };
            }
        }

        public Core.ControlMetadata Code
        {
            get
            {
                // The code only identifies the layer, so it is shown read-only.
                return new Core.ControlMetadata(ClassMetadata.Code)
                {
                    ReadOnly = true,
                    ToolTip = new ToolTip.TextToolTip("The layer.")
                };
            }
        }

        public Core.ControlMetadata Comments
        {
            get
            {
                // Comments is reached through CommentedClassMetadata<OcularLayer>, so the class
                // metadata is cast to that type. An explicit cast throws InvalidCastException if
                // the runtime object is not of that type.
                return new Core.ControlMetadata(((CommentedClassMetadata<OcularLayer>)base.ClassMetadata).Comments)
                {
                    // An empty caption leaves the multiline box without a label.
                    Label = string.Empty,
                    Multiline = true
                };
            }
        }

        public Core.ControlMetadata Density
        {
            get
            {
                return new Core.ControlMetadata(ClassMetadata.Density)
                {
                    Label = "SPH",
                    ToolTip = new ToolTip.TextToolTip("Enter " + this.Name)
                };
            }
        }
    }
}
