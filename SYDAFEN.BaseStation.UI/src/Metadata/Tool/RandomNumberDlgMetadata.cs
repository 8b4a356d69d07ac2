/*
 * Binds the shared RandomNumberDlg to "Random Number" through ViewMetadata; all of its settings
 * come from RandomNumberViewMetadata.
 */
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(RandomNumberDlg), "Random Number")]
    public class RandomNumberDlgMetadata : RandomNumberViewMetadata
    {
    }
}
