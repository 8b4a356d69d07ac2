/*
 * Supplies the DistanceVsAzimuth check with the reference-point-to-IPC azimuth and distance from
 * the SiteNavigationVm under validation, plus the "IPC Distance" label.
 */
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationIpcDistanceVsAzimuth : DistanceVsAzimuth
    {
        protected override int? Azimuth
        {
            get
            {
                // _instance must be a SiteNavigationVm; otherwise the as-cast yields null and the
                // property read throws.
                var siteNavigation = _instance as SiteNavigationVm;
                return siteNavigation.ReferencePointToIpcAzimuth;
            }
        }

        protected override float? Distance
        {
            get
            {
                var siteNavigation = _instance as SiteNavigationVm;
                var distance = siteNavigation.ReferencePointToIpcDistance;
                // Converts the navigation distance to the float? the base property requires.
                return (float?)distance;
            }
        }

        protected override string Label
        {
            get
            {
                return @"IPC Distance";
            }
        }
    }
}
