/*
 * Supplies the AzimuthVsDistance check with the tie-point GPS azimuth and distance offsets from
 * the SiteNavigationVm under validation, plus a label.
 */
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationRefPinOffsetAzimuthVsDistance : AzimuthVsDistance
    {
        protected override int? Azimuth
        {
            get
            {
                // _instance must be a SiteNavigationVm; otherwise the as-cast yields null and the
                // read throws.
                var siteNavigation = _instance as SiteNavigationVm;
                return siteNavigation.TiePointGpsAzimuthOffset;
            }
        }

        protected override float? Distance
        {
            get
            {
                var siteNavigation = _instance as SiteNavigationVm;
                // Returned as is, with no cast, unlike the IPC distance rule.
                return siteNavigation.TiePointGpsDistanceOffset;
            }
        }

        protected override string Label
        {
            get
            {
                return @"Ref Pin Offset Azimuth";
            }
        }
    }
}
