/*
 * Binds the set-grid-number dialog to the name "Grid Number" through ViewMetadata; all of its
 * settings come from SetGridNumberVmViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(SetGridNumberDlg), "Grid Number")]
    public class CtrlSetGridNumberMetadata : SetGridNumberVmViewMetadata
    {
    }
}
