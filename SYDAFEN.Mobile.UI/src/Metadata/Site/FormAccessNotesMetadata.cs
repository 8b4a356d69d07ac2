/*
 * Links the shared access note list metadata to the mobile FormAccessNotes, giving it the title
 * named in the attribute.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.Site.FormAccessNotes), "Access Notes")]
    public class FormAccessNotesMetadata : AccessNoteListViewMetadata
    {
    }
}
