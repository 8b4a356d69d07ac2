/*
 * Links the canned notes dialog to plain ViewMetadata through the attribute and adds no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
    [ViewMetadata(typeof(CannedNoteDlg), "Canned Notes")]
    public class CannedNoteDlgViewMetadata : ViewMetadata
    {
    }
}
