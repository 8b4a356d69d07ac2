/*
 * Reports an IPC GPS offset distance entered without its azimuth, using the AzimuthVsDistance
 * check on the navigation record's offset fields.
 */
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationOffsetGpsAzimuthVsDistance : AzimuthVsDistance
    {
        protected override int? Azimuth => (_instance as SiteNavigationVm).IntegratedPlotCenterGpsAzimuthOffset;

        protected override float? Distance => (_instance as SiteNavigationVm).IntegratedPlotCenterGpsDistanceOffset;

        protected override string Label => "IPC Offset GPS Azimuth";
    }
}
