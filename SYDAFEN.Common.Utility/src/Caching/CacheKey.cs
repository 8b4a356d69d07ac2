/*
 * Defines the cache's composite key of an identifier and an optional Type, and the comparer that
 * gives it value equality for dictionary lookups.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Caching
{
    public class CacheKey
    {
        public CacheKey(string identifier)
        {
            Identifier = identifier;
        }

        public CacheKey(string identifier, Type type) 
            : this(identifier)
        {
            Type = type;
        }

        public string Identifier { get; private set; }
        public Type Type { get; private set; }
    }

    public class CacheKeyComparer : IEqualityComparer<CacheKey>
    {
        public bool Equals(CacheKey x, CacheKey y)
        {
            return x.Identifier == y.Identifier &&
                (x.Type == null && y.Type == null || x.Type == y.Type);
        }

        /// <summary>
        /// Identifier must be non-null; the type's hash is added only when a type is present, so a
        /// key with a null Type hashes as its identifier alone.
        /// </summary>
        public int GetHashCode(CacheKey obj)
        {
            var hashCode = obj.Identifier.GetHashCode();
            if (obj.Type != null)
            {
                hashCode += obj.Type.GetHashCode();
            }

            return hashCode;
        }
    }
}
