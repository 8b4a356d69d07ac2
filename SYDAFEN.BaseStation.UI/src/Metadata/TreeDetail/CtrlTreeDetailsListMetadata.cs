/*
 * Binds the tree details list control to "Tree Details List" through ViewMetadata; all of its
 * settings come from TreeDetailsListViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;

namespace SYDAFEN.BaseStation.UI.Metadata.TreeDetail
{
    [ViewMetadata(typeof(CtrlTreeDetailsList), "Tree Details List")]
    public class CtrlTreeDetailsListMetadata : TreeDetailsListViewMetadata
    {

    }
}
