/*
 * Registers metadata for FormCloseSurvey under the name "Close Survey" and adds nothing to
 * ViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata;
using SYDAFEN.Common.Processor.View.Metadata.Core;


using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(FormCloseSurvey), "Close Survey")]
    public class FormCloseSurveyMetadata : ViewMetadata
    {
    }
}
