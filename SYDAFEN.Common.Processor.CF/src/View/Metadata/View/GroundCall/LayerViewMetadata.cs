/*
 * Describes how layer data is presented. The constructor sets the label, a tag equal to the label,
 * a tooltip, and the save and error messages. The class also exposes control metadata for basal
 * area, code, comments and density. Each control is built fresh on every property read from the
 * matching property of the layer class metadata, so changing a returned object does not affect
 * later reads.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class LayerViewMetadata : ClassViewMetadata<LayerMetadata>
    {
        #region Constructors and Destructors

        public LayerViewMetadata()
        {
            ErrorMsg = "Unable to save the Layer data.";
            Label = "Layer";
            // Copies Label, so this must follow the Label assignment or the tag would not get the
            // label text.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Layer ...";
        }

        #endregion

        #region Public Properties

        public ControlMetadata BasalArea
        {
            get
            {
                // The F4 format shows four decimals; e.g. 12.5 displays as 12.5000.
                return
                    new ControlMetadata(this.ClassMetadata.BasalArea)
                    {
                        Format = "F4",
                        ToolTip = new TextToolTip("Enter " + Name)
                    };
            }
        }

        public ControlMetadata Code
        {
            get
            {
                // Code is shown but cannot be edited through this control.
                return
                    new ControlMetadata(this.ClassMetadata.Code)
                    {
                        ReadOnly = true,
                        ToolTip = new TextToolTip("The layer.")
                    };
            }
        }

        public ControlMetadata Comments
        {
            get
            {
                // ClassMetadata must be a CommentedClassMetadata<OcularLayer>, or this cast throws
                // InvalidCastException; the label is blanked and the field accepts multiple lines.
                return new ControlMetadata(((CommentedClassMetadata<OcularLayer>)this.ClassMetadata).Comments) { Label = string.Empty, Multiline = true };
            }
        }

        public ControlMetadata Density
        {
            get
            {
                // The SPH label replaces whatever label the density property would otherwise
                // carry.
                return
                    new ControlMetadata(this.ClassMetadata.Density)
                    {
                        Label = "SPH",
                        ToolTip = new TextToolTip("Enter " + Name)
                    };
            }
        }

        #endregion
    }
}
