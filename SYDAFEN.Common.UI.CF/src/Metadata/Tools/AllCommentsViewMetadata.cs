/*
 * Registers the All Comments dialog for view lookup: the attribute ties AllCommentsDlg to "All
 * Comments", and the constructor reuses that label for tag and tooltip.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.Dialogs.Tool;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
	[ViewMetadataAttribute(typeof(AllCommentsDlg), "All Comments")]
	public class AllCommentsViewMetadata : Processor.View.Metadata.Core.ViewMetadata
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
