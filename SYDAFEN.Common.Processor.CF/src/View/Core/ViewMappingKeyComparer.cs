/*
 * Equality comparer for view mapping keys, treating two keys as equal when both FromView and
 * ToView match.
 */
namespace SYDAFEN.Common.Processor.View.Core
{
    using System.Collections.Generic;

    public class ViewMappingKeyComparer : EqualityComparer<ViewMappingKey>
    {
        public override bool Equals(ViewMappingKey x, ViewMappingKey y)
        {
            return x.FromView == y.FromView && x.ToView == y.ToView; 
        }

        public override int GetHashCode(ViewMappingKey obj)
        {
            // The hash is built only from the hash codes of FromView and ToView.
            return obj.FromView.GetHashCode() << 16 + obj.ToView.GetHashCode() >> 16;
        }
    }
}
