/*
 * Matches two CacheKey values when Identifier and Type both agree, hashing consistently with that
 * rule.
 */
using System.Collections.Generic;
using System;

namespace SYDAFEN.Common.Utility.Caching
{
    public class CacheKeyComparer : IEqualityComparer<CacheKey>
    {
        #region IEqualityComparer Members
        public bool Equals( CacheKey x, CacheKey y ) {
            return x.Identifier == y.Identifier &&
                ( ( x.Type == null && y.Type == null ) || x.Type == y.Type );
        }

        /// <summary>
        /// Adds the Type hash only when Type is non-null, so a key without a type still hashes.
        /// </summary>
        public int GetHashCode( CacheKey obj ) {
            var hashCode = obj.Identifier.GetHashCode();

            if ( obj.Type != null ) {
                hashCode += obj.Type.GetHashCode();
            }

            return hashCode;
        }
        #endregion
    }
}
