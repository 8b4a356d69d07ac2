/*
 * Supplies the MaxDiameter check with ReferencePointReferenceFeatureReferenceTreeDiameter and
 * ReferencePointReferenceFeatureTreeSpecies from a SiteNavigationVm, labelled "Ref Pt. ".
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class ReferencePointTreeMaxDiameter : MaxDiameter
    {
        public ReferencePointTreeMaxDiameter(ILookupCache lookupCache) : base(lookupCache, false) { }

        protected override float? Diameter
        {
            get
            {
                // _instance comes from the base class and must hold a SiteNavigationVm; any other
                // type makes the as-cast yield null and the property access throw.
                return (_instance as SiteNavigationVm).ReferencePointReferenceFeatureReferenceTreeDiameter;
            }
        }

        protected override string Property
        {
            get { return "Ref Pt. "; }
        }

        protected override string Species
        {
            get
            {
                return (_instance as SiteNavigationVm).ReferencePointReferenceFeatureTreeSpecies;
            }
        }
    }
}
