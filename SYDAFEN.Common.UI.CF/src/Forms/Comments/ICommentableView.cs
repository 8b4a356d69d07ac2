/*
 * A view that reports whether it can show comments, along with its comment sources, title text and
 * current sequence, and shows them on request.
 */
namespace SYDAFEN.Common.UI.Forms.Comments
{
    using System.Collections.Generic;

    public delegate void ShowCommentsFormDelegate();

    public interface ICommentableView
    {
        bool CanShowComments { get; }
        List<CommentSource> CommentSources { get; }
        string CommentsTitleText { get; }
        int CurrentSequence { get; }

        bool ShowComments();
    }
}
