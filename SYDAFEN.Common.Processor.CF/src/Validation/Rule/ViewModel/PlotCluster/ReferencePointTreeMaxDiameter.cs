/*
 * Applies MaxDiameter to the reference tree of a site navigation view model. canBeNull is false,
 * so a missing diameter fails, and messages are prefixed with "Ref Pt. ".
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    using SYDAFEN.Common.ViewModel.Model.Site;
    using SYDAFEN.Common.Domain.LookUp;
    using TreeDetail;

    public class ReferencePointTreeMaxDiameter : MaxDiameter
    {
        public ReferencePointTreeMaxDiameter(ILookupCache lookupCache) : base(lookupCache, false) { }

        /// <summary>
        /// MaxDiameter.Validate assigns _instance before these getters run.
        /// </summary>
        protected override float? Diameter { get { return (_instance as SiteNavigationVm).ReferencePointReferenceFeatureReferenceTreeDiameter; } }

        protected override string Property { get { return "Ref Pt. "; } }

        protected override string Species { get { return (_instance as SiteNavigationVm).ReferencePointReferenceFeatureTreeSpecies; } }
    }
}
