/*
 * Registers view metadata for CannedNoteDlg under "Canned Notes". The class adds no members of its
 * own.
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
