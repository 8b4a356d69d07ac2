/*
 * Pairs a cached value with the moment it stops being valid.
 */
using System;

namespace SYDAFEN.Common.Utility.Caching
{
    public class CachedObject
    {
        public DateTime Expiration { get; set; }

        public object Value { get; set; }
    }
}
