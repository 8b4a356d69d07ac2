/*
 * Binds the shared JumpDlg to "Jump" through ViewMetadata; all of its settings come from
 * JumpViewMetadata.
 */
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(JumpDlg), "Jump")]
    public class JumpDlgMetadata : JumpViewMetadata
    {
    }
}
