/*
 * Binds the shared BecDlg to "BEC Dialog" through ViewMetadata; all of its settings come from
 * BecViewMetadata.
 */
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(BecDlg), "BEC Dialog")]
    public class BecDlgMetadata : BecViewMetadata
    {
    }
}
