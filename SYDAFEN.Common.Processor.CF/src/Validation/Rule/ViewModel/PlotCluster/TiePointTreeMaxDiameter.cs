/*
 * Reuses the tree-detail maximum-diameter check for a site navigation's tie-point reference tree.
 * It supplies that tree's diameter and species, and "Tie Pt. " as the label.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class TiePointTreeMaxDiameter : TreeDetail.MaxDiameter
    {
        public TiePointTreeMaxDiameter(ILookupCache lookupCache) : base(lookupCache, false) { }

        protected override float? Diameter { get { var ptref = _instance as SiteNavigationVm; return ptref.TiePointReferenceFeatureReferenceTreeDiameter; } }

        /// <summary>
        /// Label text that the base check uses when it refers to this value.
        /// </summary>
        protected override string Property { get { return "Tie Pt. "; } }

        protected override string Species { get { return (_instance as SiteNavigationVm).TiePointReferenceFeatureTreeSpecies; } }
    }
}
