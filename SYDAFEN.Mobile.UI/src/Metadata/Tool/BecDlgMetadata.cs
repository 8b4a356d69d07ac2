/*
 * Ties the shared BecDlg dialog from SYDAFEN.Common.UI to BecViewMetadata, adding no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    [ViewMetadata(typeof(SYDAFEN.Common.UI.Dialogs.Tool.BecDlg), "BEC Dialog")]
    public class BecDlgMetadata : BecViewMetadata
    {
    }
}
