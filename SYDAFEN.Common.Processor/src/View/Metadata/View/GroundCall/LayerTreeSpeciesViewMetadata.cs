/*
 * Sets display options for a layer tree species row. The constructor fills the form-level text,
 * and each property wraps one LayerTreeSpeciesMetadata field in a new ControlMetadata on every
 * read.
 */
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall {
    public class LayerTreeSpeciesViewMetadata : ClassViewMetadata<LayerTreeSpeciesMetadata> {
        public LayerTreeSpeciesViewMetadata() {
            ErrorMsg = "Unable to save the Layer Tree Species data.";
            Label = "Layer Tree Species";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Layer Tree Species ...";
        }

        /// <summary>
        /// Every tooltip in this class is "Enter " followed by this view metadata's Name, read at
        /// access time, so all fields share one prompt; F1 shows heights to one decimal.
        /// </summary>
        public ControlMetadata AverageHeight => new ControlMetadata(ClassMetadata.AverageHeight) {
            Label = "Ht",
            Format = "F1",
            ToolTip = new TextToolTip("Enter " + Name)
        };

        public ControlMetadata AverageTotalAge => new ControlMetadata(ClassMetadata.AverageTotalAge) {
            Label = "Age",
            ToolTip = new TextToolTip("Enter " + Name)
        };

        /// <summary>
        /// Sequence and Species set no Label, so they keep whatever label ControlMetadata gives by
        /// default.
        /// </summary>
        public ControlMetadata Sequence => new ControlMetadata(ClassMetadata.Sequence) {
            ToolTip = new TextToolTip("Enter " + Name)
        };

        public ControlMetadata Species => new ControlMetadata(ClassMetadata.Species) {
            ToolTip = new TextToolTip("Enter " + Name)
        };

        public ControlMetadata SpeciesPercent => new ControlMetadata(ClassMetadata.SpeciesPercent) {
            Label = "%",
            ToolTip = new TextToolTip("Enter " + Name)
        };
    }
}
