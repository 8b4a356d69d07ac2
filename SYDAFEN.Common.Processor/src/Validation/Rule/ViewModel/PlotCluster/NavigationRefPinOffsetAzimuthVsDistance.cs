/*
 * Reports a tie point GPS offset distance entered without its azimuth, using AzimuthVsDistance
 * with the Ref Pin Offset Azimuth label.
 */
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationRefPinOffsetAzimuthVsDistance : AzimuthVsDistance
    {
        protected override int? Azimuth => (_instance as SiteNavigationVm).TiePointGpsAzimuthOffset;

        protected override float? Distance => (_instance as SiteNavigationVm).TiePointGpsDistanceOffset;

        protected override string Label => "Ref Pin Offset Azimuth";
    }
}
