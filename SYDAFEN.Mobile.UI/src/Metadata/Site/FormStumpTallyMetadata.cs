/*
 * Registers view metadata for the stump tally form under the name "Stump Tally", taking every
 * setting unchanged from StumpTallyListViewMetadata.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(FormStumpTally), "Stump Tally")]
    public class FormStumpTallyMetadata : StumpTallyListViewMetadata
    {
        #region Constructors

        public FormStumpTallyMetadata()
        {
        }

        #endregion
    }
}
