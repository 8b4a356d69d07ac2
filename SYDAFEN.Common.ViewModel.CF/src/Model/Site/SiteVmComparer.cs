/*
 * Treats two sites as equal when they share a ProjectId, so Distinct or a set built with this
 * comparer keeps one site per project.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.ViewModel.Model.Site
{
    public class SiteVmComparer : IEqualityComparer<SiteVm>
    {
        public bool Equals(SiteVm x, SiteVm y)
        {
            return x.ProjectId == y.ProjectId;
        }

        public int GetHashCode(SiteVm obj)
        {
            return obj.ProjectId.GetHashCode();
        }
    }
}
