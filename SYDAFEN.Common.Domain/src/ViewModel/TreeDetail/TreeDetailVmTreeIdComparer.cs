/*
 * Treats two TreeDetailVm instances as equal when their TreeIds match and their nullable PlotIds
 * match, where two missing PlotIds count as equal.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
    public class TreeDetailVmTreeIdComparer : System.Collections.Generic.IEqualityComparer<TreeDetailVm>
    {
        public bool Equals(TreeDetailVm x, TreeDetailVm y)
        {
            // Passing a null x or y throws NullReferenceException here.
            if (x.TreeId == y.TreeId)
            {
                Nullable<Guid> xPlotId = x.PlotId;
                Nullable<Guid> yPlotId = y.PlotId;
                return (xPlotId.GetValueOrDefault() == yPlotId.GetValueOrDefault()) & (xPlotId.HasValue == yPlotId.HasValue);
            }
            return false;
        }

        public int GetHashCode(TreeDetailVm obj)
        {
            // Hashes TreeId only. Equal items always share a hash, and items that differ only in
            // PlotId share a bucket.
            return obj.TreeId.GetHashCode();
        }
    }
}
