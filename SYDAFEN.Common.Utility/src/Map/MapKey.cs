using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Identifies a mapping by its pair of source and target types.
    /// </summary>
    public class MapKey : IEquatable<MapKey>
    {
        public MapKey(Type source, Type target)
        {
            Source = source;
            Target = target;
        }

        /// <summary>
        /// Gets or sets the source
        /// </summary>
        public Type Source { get; set; }

        /// <summary>
        /// Gets or sets the target
        /// </summary>
        public Type Target { get; set; }

        public bool Equals(MapKey other)
        {
            return other != null && (ReferenceEquals(this, other) ||
                                     (Equals(Source, other.Source) && Equals(Target, other.Target)));
        }

        public override bool Equals(object obj)
        {
            return obj != null && (ReferenceEquals(this, obj) || (obj.GetType() == GetType() && Equals((MapKey) obj)));
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 keeps swapped pairs, such as (A,B) and (B,A), from always getting
            // the same hash.
            return ((Source != null ? Source.GetHashCode() : 0) * 397) ^ (Target != null ? Target.GetHashCode() : 0);
        }
    }

    public class MapKeyComparer : IEqualityComparer<MapKey>
    {
        /// <summary>
        /// Performs comparisons
        /// </summary>
        /// <param name="x">Source comparisons</param>
        /// <param name="y">Target comparisons</param>
        /// <returns>True if they are equals</returns>
        public bool Equals(MapKey x, MapKey y)
        {
            // Uses reference equality on Type and throws on a null key.
            return x.Source == y.Source && x.Target == y.Target;
        }

        /// <summary>
        /// Gets the hash code number based on class full name
        /// </summary>
        /// <param name="obj">Target type</param>
        /// <returns>Hash identifier</returns>
        public int GetHashCode(MapKey obj)
        {
            // Concatenates full names, so it throws when Source or Target is null.
            return (obj.Source.FullName + obj.Target.FullName).GetHashCode();
        }
    }
}
