/*
 * Binds the tools dialog to "Tools" through ViewMetadata; all of its settings come from
 * ToolViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(ToolsDlg), "Tools")]
    public class ToolsDlgMetadata : ToolViewMetadata
    {
    }
}
