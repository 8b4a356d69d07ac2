/*
 * Binds the shared PcNetFactorDlg to "Net Factor" through ViewMetadata; all of its settings come
 * from NetFactorViewMetadata.
 */
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.BaseStation.UI.Metadata.TreeDetail
{
    [ViewMetadata(typeof(PcNetFactorDlg), "Net Factor")]
    public class NetFactorDlgMetadata : NetFactorViewMetadata
    {
    }
}
