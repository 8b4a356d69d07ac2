/*
 * Metadata for the All Comments dialog: the constructor uses the same "All Comments" text for the
 * label, tag and plain-text tooltip, and names the view after the dialog.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.Dialogs.Tool;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
    [ViewMetadata(typeof (AllCommentsDlg), "All Comments")]
    public class AllCommentsViewMetadata : ViewMetadata
    {
        public AllCommentsViewMetadata()
        {
            Label = "All Comments";
            Tag = Label;
            Name = "AllCommentsDlg";

            ToolTip = new TextToolTip(Label);
        }
    }

}
