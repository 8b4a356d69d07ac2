/*
 * Registers the tools dialog's view metadata under the name "Tools", with every setting inherited.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Mobile.UI.Dialogs.Tool;

namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    [ViewMetadata(typeof(DlgTool), "Tools")]
    public class ToolsDlgMetadata : ToolViewMetadata
    {
        #region Constructors

        public ToolsDlgMetadata()
        {
        }

        #endregion
    }
}
