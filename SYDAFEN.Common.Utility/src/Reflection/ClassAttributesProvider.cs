/*
 * Returns a type's custom attributes, inherited ones included, from a cache keyed by the type's
 * full name. The first request builds the entry under a lock on the shared _CachedObjects
 * dictionary. Every read moves that entry's expiration forward by _CacheLife.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Configuration;

namespace SYDAFEN.Common.Utility.Reflection
{
    public class ClassAttributesProvider : Cache, IClassAttributesProvider
    {
        public ClassAttributesProvider(ISettings settings)
            : base(settings)
        { }

        public IEnumerable<Attribute> this[Type type]
        {
            get
            {
                var key = new CacheKey(type.FullName);

                lock (_CachedObjects)
                {
                    if (!_CachedObjects.ContainsKey(key))
                    {
                        // Inherited attributes are included.
                        _CachedObjects.Add(key, new CachedObject { Value = type.GetCustomAttributes(true).Cast<Attribute>() });
                    }

                    CachedObject cachedObj = _CachedObjects[key];
                    // The expiration is renewed on every read, hit or miss, so an entry that is
                    // read often keeps getting a later expiration.
                    cachedObj.Expiration = DateTime.Now + _CacheLife;

                    return (IEnumerable<Attribute>)cachedObj.Value;
                }
            }
        }
    }
}
