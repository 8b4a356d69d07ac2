/*
 * Metadata for the GPS reading form. Label is set first, so Tag and the tool tip both get the same
 * empty text.
 */
using SYDAFEN.Common.Processor.Extensions;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools {
    public class ReadGpsFormMetadata : ViewMetadata {
        public ReadGpsFormMetadata() {
            Label = string.Empty;
            Tag = Label;
            ToolTip = new TextToolTip(
                Label);
        }
    }
}
