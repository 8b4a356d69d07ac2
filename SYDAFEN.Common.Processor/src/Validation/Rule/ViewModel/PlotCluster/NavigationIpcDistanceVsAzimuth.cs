/*
 * Reports a reference point to IPC azimuth entered without its distance, using the
 * DistanceVsAzimuth check with the IPC Distance label.
 */
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationIpcDistanceVsAzimuth : DistanceVsAzimuth
    {
        protected override int? Azimuth => (_instance as SiteNavigationVm).ReferencePointToIpcAzimuth;

        protected override float? Distance => (_instance as SiteNavigationVm).ReferencePointToIpcDistance;

        protected override string Label => "IPC Distance";
    }
}
