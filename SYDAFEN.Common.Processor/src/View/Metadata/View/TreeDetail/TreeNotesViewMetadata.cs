/*
 * Describes the tree notes view, whose single control names Comments as its property and has a
 * MaxLen of 4000. The constructor is protected, so only derived types can create this view.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class TreeNotesViewMetadata : ViewMetadata
    {
        protected TreeNotesViewMetadata()
        {
            Label = "Tree Notes";
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
        }
        public ControlMetadata Notes => new ControlMetadata { MaxLen = 4000, Label = "Tree Notes", Property = "Comments", ToolTip = new TextToolTip("Enter the tree notes.") };
    }
}
