/*
 * Metadata for the tree notes view. The protected constructor means that only derived types can
 * create it.
 */
using       SYDAFEN.Common.Processor.View.Metadata.Core;
using       SYDAFEN.Common.Processor.View.ToolTip;
using       SYDAFEN.Common.Utility.Extensions;
namespace
       SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail {
    public class TreeNotesViewMetadata : ViewMetadata {
        protected TreeNotesViewMetadata() {
            Label = "Tree Notes";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }
        public ControlMetadata Notes {
            get {
                // A new object is built on each read, so any change to the returned metadata is
                // lost on the next access. Notes are limited to 4000 characters.
                var metadata = new ControlMetadata {
                    MaxLen = 4000,
                    Label = "Tree Notes",
                    ToolTip = new TextToolTip("Enter the tree notes.")
            };
                return metadata;
            }
        }
    }
}
