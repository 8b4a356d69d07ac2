/*
 * Binds the in-out calculator dialog to "In Out Calculator"; its base class comes from the
 * TreeDetail metadata namespace, not Tools.
 */
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(InOutCalcDlg), "In Out Calculator")]
    public class InOutCalcDlgMetadata : InOutCalcViewMetadata
    {
    }
}
