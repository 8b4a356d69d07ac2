/*
 * Key built from a string identifier and an optional Type. The one-argument constructor leaves
 * Type null, and both values are fixed after construction.
 */
using System;

namespace SYDAFEN.Common.Utility.Caching
{
    public class CacheKey
    {
        public CacheKey(string identifier)
        {
            Identifier = identifier;
        }

        public CacheKey(string identifier, Type type) : this(identifier)
        {
            Type = type;
        }
        
        public string Identifier { get; private set; }
        public Type Type { get; private set; }
    }
}
