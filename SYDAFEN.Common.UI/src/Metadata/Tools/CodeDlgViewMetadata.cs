/*
 * Links the lookup code dialog to the code-lookup metadata base through the attribute and adds no
 * members of its own.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.UI.Dialogs.Code;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
    [ViewMetadata(typeof(CodeDlg), "Lookup Code")]
    public class CodeDlgViewMetadata : CodeViewMetadata
    {
    }
}
