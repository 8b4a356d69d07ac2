/*
 * Feeds the integrated plot center GPS offset azimuth and distance of a SiteNavigationVm into the
 * inherited check, so a missing azimuth yields "IPC Offset GPS Azimuth missing for Distance."
 */
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationOffsetGpsAzimuthVsDistance : AzimuthVsDistance
    {
        protected override int? Azimuth { get { return (_instance as SiteNavigationVm).IntegratedPlotCenterGpsAzimuthOffset; } }
        protected override float? Distance { get { return (_instance as SiteNavigationVm).IntegratedPlotCenterGpsDistanceOffset; } }
        protected override string Label { get { return @"IPC Offset GPS Azimuth"; } }
    }
}
