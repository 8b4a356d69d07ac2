/*
 * Describes the plot-number selection dialog: its title and tooltip, an OK button, a Cancel button
 * and a plot-number combo box. Each property builds a new metadata object on every access, so
 * changes made to a returned object are not seen by later reads.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
    public class PlotNumberViewMetadata : ViewMetadata
    {
        /// <summary>
        /// The protected constructor means that only derived classes can create this metadata.
        /// </summary>
        protected PlotNumberViewMetadata()
        {
            Label = "Select Plot Number";
            // The tag and the tooltip both reuse the dialog label text.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        public ButtonMetadata BtnCancel
        {
            get
            {
                // CanUndo is false on both buttons, which marks them as actions outside undo
                // tracking.
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Cancel",
                    Name = "_btnCancel",
                    ToolTip = new TextToolTip("Closing the dialog.")
                };
            }
        }

        public ButtonMetadata BtnOk
        {
            get
            {
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "OK",
                    Name = "_btnOK",
                    ToolTip = new TextToolTip("Loading tree details for the selected plot...")
                };
            }
        }

        public ControlMetadata PlotNumber
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "Plot Number:",
                    Name = "_cbPlotNumber",
                    ToolTip = new TextToolTip("Select the plot number.")
                };
            }
        }
    }
}
