/*
 * Binds the DlgPlotNumber dialog to the "Plot Number" caption, reusing the shared plot number view
 * metadata unchanged.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
using SYDAFEN.Mobile.UI.Dialogs.Domain;

namespace SYDAFEN.Mobile.UI.Metadata.GroundCall
{
    [ViewMetadata(typeof(DlgPlotNumber), "Plot Number")]
    public class DlgPlotNumberMetadata : PlotNumberViewMetadata { }
}
