/*
 * Links CodeDlg to "Lookup Code" through the ViewMetadata attribute on a subclass that adds
 * nothing to CodeViewMetadata.
 */
using SYDAFEN.Common.UI.Dialogs.Code;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
    [ViewMetadata(typeof(CodeDlg), "Lookup Code")]
    public class CodeDlgViewMetadata : CodeViewMetadata
    {
    }
}
