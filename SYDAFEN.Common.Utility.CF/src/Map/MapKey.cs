/*
 * Key for a mapping from a source type to a target type. Two keys are equal when both types are
 * equal, and null types are allowed on either side.
 */
using System;

namespace SYDAFEN.Common.Utility.Map
{

    public class MapKey : IEquatable<MapKey>
    {
        public MapKey(Type source, Type target)
        {
            Source = source;
            Target = target;
        }

        /// <summary>
        /// Both properties are settable, but changing either one after the key is in a dictionary
        /// changes its hash, and the entry can no longer be found.
        /// </summary>
        public Type Source { get; set; }
        public Type Target { get; set; }

        public bool Equals(MapKey other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return Equals(Source, other.Source) && Equals(Target, other.Target);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact-type check means that an instance of a subclass never equals a plain
            // MapKey through this overload.
            return obj.GetType() == GetType() && Equals((MapKey) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying Source's hash by 397 before the XOR keeps the pair ordered, so (A,
                // B) and (B, A) usually hash differently; unchecked lets the product wrap.
                return ((Source != null ? Source.GetHashCode() : 0)*397) ^ (Target != null ? Target.GetHashCode() : 0);
            }
        }
    }
}
