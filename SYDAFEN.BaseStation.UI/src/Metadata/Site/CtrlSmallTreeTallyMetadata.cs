/*
 * Binds the small tree tally control to "Small Tree Dot Tally" through ViewMetadata; all of its
 * settings come from SmallTreeTallyListViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.BaseStation.UI.Controls.Site;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(CtrlSmallTreeTally), "Small Tree Dot Tally")]
    public class CtrlSmallTreeTallyMetadata : SmallTreeTallyListViewMetadata
    {
    }
}
