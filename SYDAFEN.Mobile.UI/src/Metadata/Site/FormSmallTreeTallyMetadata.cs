/*
 * Ties FormSmallTreeTally to the small-tree tally list metadata under "Small Tree Dot Tally", with
 * the inherited members used unchanged.
 */
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(FormSmallTreeTally), "Small Tree Dot Tally")]
    public class FormSmallTreeTallyMetadata : SmallTreeTallyListViewMetadata
    {
     
    }
}
