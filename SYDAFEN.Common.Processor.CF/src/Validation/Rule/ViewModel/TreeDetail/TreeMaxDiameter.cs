/*
 * Adapts the shared MaxDiameter rule to tree detail records by reading diameter and species from
 * the TreeDetailVm instance and passing the lookup cache and true to the base.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class TreeMaxDiameter : MaxDiameter
    {
        public TreeMaxDiameter(ILookupCache lookupCache)
            : base(lookupCache, true)
        {
        }

        protected override float? Diameter
        {
            get { return (_instance as TreeDetailVm).Diameter; }
        }

        protected override string Species
        {
            get { return (_instance as TreeDetailVm).Species; }
        }
    }
}
