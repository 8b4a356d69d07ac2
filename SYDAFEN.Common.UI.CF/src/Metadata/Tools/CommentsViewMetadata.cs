/*
 * Supplies the view metadata for the comments dialog: its label, tag and tooltip, plus one
 * metadata object for each button, label and the comments text box. Every property getter builds a
 * new object each time it is read, so changing a returned object does not change what the next
 * read returns.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.Dialogs.Tool;
using System.Diagnostics.CodeAnalysis;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
    /// <summary>
    /// Links this metadata to the CommentsDlg view type under the name "Comments".
    /// </summary>
    [ViewMetadata(typeof(CommentsDlg), "Comments")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]
    public class CommentsViewMetadata : ViewMetadata
    {
        public CommentsViewMetadata()
        {
            // Error and save messages start empty, so the dialog has no preset message text.
            this.ErrorMsg = string.Empty;
            this.Label = "Comments";
            // The tag reuses the label text "Comments".
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
            this.SaveMsg = string.Empty;
        }

        /// <summary>
        /// The F4 button edits the parent comment. Its action is not recorded for undo, because
        /// CanUndo is false.
        /// </summary>
        public ButtonMetadata BtnF4ParentComment
        {
            get
            {
                var retVal = new ButtonMetadata
                {                   
                    CanUndo = false,
                    Label = "F4 - Parent Comment",
                    ToolTip = new TextToolTip("Edit Parent Comment")
                };
                return retVal;
            }
        }

        /// <summary>
        /// The F5 button edits the child comment and, like F4, sets CanUndo to false.
        /// </summary>
        public ButtonMetadata BtnF5ChildComment
        {
            get
            {
                var retVal = new ButtonMetadata
                {                   
                    CanUndo = false,
                    Label = "F5 - Child Comment",
                    ToolTip = new TextToolTip("Edit Child Comment")
                };
                return retVal;
            }
        }

        /// <summary>
        /// The child, current and parent title labels each set MaxLen to 50.
        /// </summary>
        public ControlMetadata LblChildTitle
        {
            get
            {
                var retVal = new ControlMetadata
                {
                    Label = "Child Title:",
                    MaxLen = 50,
                };
                return retVal;
            }
        }

        public ControlMetadata LblCurrentTitle
        {
            get
            {
                var retVal = new ControlMetadata
                {
                    Label = "Current Title:",
                    MaxLen = 50,
                };
                return retVal;
            }
        }

        /// <summary>
        /// This label and the toggle status label set no MaxLen, so they keep whatever
        /// ControlMetadata defaults to.
        /// </summary>
        public ControlMetadata LblEscape
        {
            get
            {
                var retVal = new ControlMetadata
                {
                    Label = "Press ESC key to Exit.",
                };
                return retVal;
            }
        }                        

        public ControlMetadata LblParentTitle
        {
            get
            {
                var retVal = new ControlMetadata
                {
                    Label = "Parent Title:",
                    MaxLen = 50,
                };
                return retVal;
            }
        }

        public ControlMetadata LblToggleStatus
        {
            get
            {
                var retVal = new ControlMetadata
                {
                    Label = "Toggle Status",
                };
                return retVal;
            }
        }

        /// <summary>
        /// The only metadata here that names a bound property, "Comments". It allows multiline text
        /// of up to 4000 characters.
        /// </summary>
        public ControlMetadata TbComments
        {
            get
            {
                var retVal = new ControlMetadata
                {
                    MaxLen = 4000,
                    Multiline = true,
                    ToolTip = new TextToolTip("Edit Comment"),
                    Property = "Comments",                    
                };
                return retVal;
            }
        }
    }
}
