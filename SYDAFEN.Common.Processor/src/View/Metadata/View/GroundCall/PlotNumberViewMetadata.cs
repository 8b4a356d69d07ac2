/*
 * Describes the plot-number selection dialog: its caption, OK and Cancel buttons and a plot-number
 * control, each built anew on every property read.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall {
    public class PlotNumberViewMetadata : ViewMetadata {

        /// <summary>
        /// Protected, so only a derived class can create this metadata.
        /// </summary>
        protected PlotNumberViewMetadata() {
            Label = "Select Plot Number";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        /// <summary>
        /// Neither button can be undone, and their control names are fixed strings because this
        /// view has no class metadata to supply them.
        /// </summary>
        public ButtonMetadata BtnCancel => new ButtonMetadata() { 
            CanUndo = false, 
            Label = "Cancel", 
            Name = "_btnCancel", 
            ToolTip = new TextToolTip("Closing the dialog.")
        };

        public ButtonMetadata BtnOk => new ButtonMetadata() {
            CanUndo = false,
            Label = "OK",
            Name = "_btnOK",
            ToolTip = new TextToolTip("Loading tree details for the selected plot...")
        };
        /// <summary>
        /// Unlike the field controls elsewhere, this one is built without class metadata, so its
        /// Name must be set by hand.
        /// </summary>
        public ControlMetadata PlotNumber => new ControlMetadata{
            Label = "Plot Number:",
            Name = "_cbPlotNumber",
            ToolTip = new TextToolTip("Select the plot number.")
        };
    }
}
