/*
 * Describes the main window with a fixed label and a tooltip that shows the same text.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.BaseStation.UI.Main;

namespace SYDAFEN.BaseStation.UI.Metadata.Core
{
    [ViewMetadata(typeof(MainForm), "Main")]
    public class MainFormMetadata : ViewMetadata
    {
        public MainFormMetadata()
        {
            Label = "SYDAFEN Base Station";
            // Built after Label is assigned, so the tooltip gets the label text rather than an
            // unset value.
            ToolTip = new TextToolTip(Label);
        }
    }
}
