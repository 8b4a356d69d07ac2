/*
 * Treats two tree view models as equal when both their TreeId and PlotId match.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
    public class TreeDetailVmTreeIdComparer : IEqualityComparer<TreeDetailVm>
    {
        public bool Equals(TreeDetailVm x, TreeDetailVm y)
        {
            if (x.TreeId == y.TreeId && x.PlotId == y.PlotId)
                return true;
            else
                return false;
        }

        public int GetHashCode(TreeDetailVm obj)
        {
            // Hashing TreeId alone stays consistent with Equals, because items that compare equal
            // share a TreeId.
            return obj.TreeId.GetHashCode();
        }
    }
}
