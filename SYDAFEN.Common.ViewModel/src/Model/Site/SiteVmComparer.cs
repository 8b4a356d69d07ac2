using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// Treats two sites as equal when they share a ProjectId, so Distinct with this comparer leaves
    /// one entry per project.
    /// </summary>
    public class SiteVmComparer:IEqualityComparer<SiteVm>
    {
        public bool Equals(SiteVm x, SiteVm y)
        {
            // Throws NullReferenceException if either argument is null.
            return x.ProjectId == y.ProjectId;
        }

        public int GetHashCode(SiteVm obj)
        {
            return obj.ProjectId.GetHashCode();
        }
    }
}
