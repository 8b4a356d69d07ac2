/*
 * Links the shared soil feature assessment metadata to the mobile FormSoilFeatureAssessment,
 * giving it the title named in the attribute.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.Ecology.FormSoilFeatureAssessment), "Soil Feature Assessment")]
    public class FormSoilFeatureAssessmentMetadata : SoilFeatureAssessmentViewMetadata
    {
    }
}
