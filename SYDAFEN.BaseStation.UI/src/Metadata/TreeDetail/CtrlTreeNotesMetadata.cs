/*
 * Binds the tree notes control to "Tree Notes" through ViewMetadata; all of its settings come from
 * TreeNotesViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;

namespace SYDAFEN.BaseStation.UI.Metadata.TreeDetail
{
    [ViewMetadata(typeof(CtrlTreeNotes), "Tree Notes")]
    public class CtrlTreeNotesMetadata : TreeNotesViewMetadata
    {

    }


}
