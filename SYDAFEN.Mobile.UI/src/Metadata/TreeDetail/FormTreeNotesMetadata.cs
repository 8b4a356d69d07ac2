/*
 * Ties FormTreeNotes, found under the Dialogs.Domain namespace, to TreeNotesViewMetadata, adding
 * no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;

namespace SYDAFEN.Mobile.UI.Metadata.TreeDetail
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Dialogs.Domain.FormTreeNotes), "Tree Notes")]
    public class FormTreeNotesMetadata : TreeNotesViewMetadata
    {
    }
}
