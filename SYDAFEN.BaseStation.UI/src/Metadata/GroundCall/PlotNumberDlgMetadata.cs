/*
 * Pairs the PlotNumberDlg dialog type with the display name Plot Number; all members come from
 * PlotNumberViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Dialogs.Domain;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;

namespace SYDAFEN.BaseStation.UI.Metadata.GroundCall
{
    [ViewMetadata(typeof(PlotNumberDlg), "Plot Number")]
    public class PlotNumberDlgMetadata : PlotNumberViewMetadata
    {}
}
