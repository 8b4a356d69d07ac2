/*
 * Supplies the MaxDiameter check with TiePointReferenceFeatureReferenceTreeDiameter and
 * TiePointReferenceFeatureTreeSpecies from a SiteNavigationVm, labelled "Tie Pt. ".
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class TiePointTreeMaxDiameter : MaxDiameter
    {
        public TiePointTreeMaxDiameter(ILookupCache lookupCache) : base(lookupCache, false) { }

        protected override float? Diameter
        {
            get
            {
                // _instance must hold a SiteNavigationVm; otherwise the as-cast yields null and
                // reading the property throws.
                return (_instance as SiteNavigationVm).TiePointReferenceFeatureReferenceTreeDiameter;
            }
        }

        protected override string Property
        {
            get { return "Tie Pt. "; }
        }

        protected override string Species
        {
            get
            {
                return (_instance as SiteNavigationVm).TiePointReferenceFeatureTreeSpecies;
            }
        }
    }
}
