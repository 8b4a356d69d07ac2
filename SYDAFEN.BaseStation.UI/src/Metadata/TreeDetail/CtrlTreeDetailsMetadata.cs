/*
 * Binds the tree details control to "Tree Details" through ViewMetadata; all of its settings come
 * from TreeDetailsViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;

namespace SYDAFEN.BaseStation.UI.Metadata.TreeDetail
{
    [ViewMetadata(typeof(CtrlTreeDetails), "Tree Details")]
    public class CtrlTreeDetailsMetadata : TreeDetailsViewMetadata
    {

    }


}
