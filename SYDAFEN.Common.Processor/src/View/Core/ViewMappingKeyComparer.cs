/*
 * Compares view mapping keys by their FromView and ToView strings, so keys built separately with
 * the same names find the same dictionary entry.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.View.Core
{
    public class ViewMappingKeyComparer : EqualityComparer<ViewMappingKey>
    {
        public override bool Equals(ViewMappingKey x, ViewMappingKey y) =>
            x.FromView == y.FromView && x.ToView == y.ToView;

        public override int GetHashCode(ViewMappingKey obj) => obj.FromView.GetHashCode() << 16 +
                                                               obj.ToView.GetHashCode() >> 16;
    }
}
