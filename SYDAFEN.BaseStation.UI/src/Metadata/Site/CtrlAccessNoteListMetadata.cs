/*
 * Binds the access notes control to the name "Access Notes" through ViewMetadata; the class adds
 * nothing to its AccessNoteListViewMetadata base.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.BaseStation.UI.Controls.Site;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(CtrlAccessNotes), "Access Notes")]
    public class CtrlAccessNoteListMetadata : AccessNoteListViewMetadata
    {
    }
}
