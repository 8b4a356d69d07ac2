/*
 * Gives the DistanceVsAzimuth base the reference-pin offsets of a navigation view model to
 * compare, along with the label used in its messages. The inherited _instance is read as a
 * SiteNavigationVm.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationRefPinOffsetDistanceVsAzimuth : DistanceVsAzimuth
    {
        protected override int? Azimuth
        {
            get { return (_instance as SiteNavigationVm).TiePointGpsAzimuthOffset; }
        }
        protected override float? Distance
        {
            get { return (_instance as SiteNavigationVm).TiePointGpsDistanceOffset; }
        }
        protected override string Label 
        {
            get { return "Ref Pin Distance"; }
        }
    }
}
