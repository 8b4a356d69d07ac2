using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.TreeDetail
{
    /// <summary>
    /// Metadata that specifies the properties of the FormCoarseWoodyDebris
    /// </summary>
    [ViewMetadata(typeof(FormCoarseWoodyDebris), "Coarse Woody Debris")]
    public class FormCoarseWoodyDebrisMetadata : CoarseWoodyDebrisViewMetadata
    {
    }
}
