/*
 * Pairs a cached value with the timestamp Cache uses to age it.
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
