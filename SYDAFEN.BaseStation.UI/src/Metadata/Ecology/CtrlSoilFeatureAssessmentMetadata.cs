/*
 * Pairs the CtrlSoilFeatureAssessment control with its attribute display name; all members are
 * inherited from SoilFeatureAssessmentViewMetadata unchanged.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(CtrlSoilFeatureAssessment),"Soil Feature Assessment")]
    public class CtrlSoilFeatureAssessmentMetadata : SoilFeatureAssessmentViewMetadata
    {
    }
}
