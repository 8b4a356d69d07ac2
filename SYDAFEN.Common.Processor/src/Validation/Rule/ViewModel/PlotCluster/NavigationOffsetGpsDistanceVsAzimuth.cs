/*
 * Reports an IPC GPS offset azimuth entered without its distance, using the DistanceVsAzimuth
 * check on the same offset fields as its azimuth counterpart.
 */
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationOffsetGpsDistanceVsAzimuth : DistanceVsAzimuth
    {
        protected override int? Azimuth => (_instance as SiteNavigationVm).IntegratedPlotCenterGpsAzimuthOffset;

        protected override float? Distance => (_instance as SiteNavigationVm).IntegratedPlotCenterGpsDistanceOffset;

        protected override string Label => "IPC Offset GPS Distance";
    }
}
