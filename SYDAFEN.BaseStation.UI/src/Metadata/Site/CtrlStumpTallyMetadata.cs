/*
 * Binds the stump tally control to the name "Stump Tally" through ViewMetadata; all of its
 * settings come from StumpTallyListViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.BaseStation.UI.Metadata.Site
{
    [ViewMetadata(typeof(CtrlStumpTally), "Stump Tally")]
    public class CtrlStumpTallyMetadata : StumpTallyListViewMetadata
    {
    }
}
