using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Dialogs.Tool;

namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    /// <summary>
    /// Specifies metadata for the JumpDlg
    /// </summary>
    [ViewMetadata(typeof(JumpDlg), "Jump")]
    public class JumpDlgMetadata : JumpViewMetadata
    {
    }
}
