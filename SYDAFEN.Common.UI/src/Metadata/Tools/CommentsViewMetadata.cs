/*
 * Holds the captions and limits used by the comments dialog. The constructor fills the view-level
 * label, tag and tool tip and empties the error and save messages. Each property returns a freshly
 * built ButtonMetadata or ControlMetadata on every read, so changes one caller makes never reach
 * another that reads the same property.
 */
namespace SYDAFEN.Common.UI.Metadata.Tools
{
    using Domain.Metadata.Core;
    using Dialogs.Tool;
    using Processor.View.Metadata.Core;
    using Processor.View.ToolTip;

    [ViewMetadata( typeof( CommentsDlg ), "Comments" )]
    public class CommentsViewMetadata : ViewMetadata
    {
        #region Constructors

        public CommentsViewMetadata()
        {
            // ErrorMsg and SaveMsg start as empty strings rather than unset.
            ErrorMsg = string.Empty;
            Label = "Comments";
            Tag = Label;
            ToolTip = new TextToolTip( Label );
            SaveMsg = string.Empty;
        }

        #endregion Constructors

        #region Button Metadata

        /// <summary>
        /// CanUndo is off for both function-key buttons; the key named in each label is only
        /// caption text here, since this class holds no key handling.
        /// </summary>
        public ButtonMetadata BtnF4ParentComment
        {
            get
            {
                return new ButtonMetadata
                       {
                           CanUndo = false,
                           Label = "F4 - Parent Comment",
                           ToolTip = new TextToolTip( "Edit Parent Comment" )
                       };
            }
        }

        public ButtonMetadata BtnF5ChildComment
        {
            get
            {
                return new ButtonMetadata
                       {
                           CanUndo = false,
                           Label = "F5 - Child Comment",
                           ToolTip = new TextToolTip( "Edit Child Comment" )
                       };
            }
        }

        #endregion Button Metadata

        #region Labels

        /// <summary>
        /// The three title labels share a MaxLen of 50.
        /// </summary>
        public ControlMetadata LblChildTitle
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Child Title:",
                           MaxLen = 50
                       };
            }
        }

        public ControlMetadata LblCurrentTitle
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Current Title:",
                           MaxLen = 50
                       };
            }
        }

        /// <summary>
        /// Caption only; with no Property there is nothing to bind.
        /// </summary>
        public ControlMetadata LblEscape
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Press ESC key to Exit."
                       };
            }
        }

        public ControlMetadata LblParentTitle
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Parent Title:",
                           MaxLen = 50
                       };
            }
        }

        public ControlMetadata LblToggleStatus
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Toggle Status"
                       };
            }
        }

        /// <summary>
        /// Edit box metadata with MaxLen 4000 and Multiline on; Property names the data member
        /// Comments, which Bind overloads such as MetadataLabel's read from Metadata.Property when
        /// no data member is given.
        /// </summary>
        public ControlMetadata TbComments
        {
            get
            {
                return new ControlMetadata
                       {
                           MaxLen = 4000,
                           Multiline = true,
                           ToolTip = new TextToolTip( "Edit Comment" ),
                           Property = "Comments"
                       };
            }
        }

        #endregion Labels
    }
}
