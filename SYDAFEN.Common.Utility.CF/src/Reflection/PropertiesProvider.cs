/*
 * Caches each public property of a type together with its custom attributes, keyed by the type's
 * full name in the inherited cache dictionary, and extends the entry's expiration on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Configuration;

namespace SYDAFEN.Common.Utility.Reflection
{
    public class PropertiesProvider : Cache, IPropertiesProvider
    {
        public PropertiesProvider(ISettings settings) : base(settings) { }

        public IEnumerable<PropertyAttributeInfo> this[Type type]
        {
            get
            {
                // The key uses only FullName, so two types with the same full name from different
                // assemblies share one entry.
                var key = new CacheKey(type.FullName, null);

                // Check-then-add under a lock on the cache, so concurrent callers for the same
                // type add it only once.
                lock (_CachedObjects)
                {
                    if (!_CachedObjects.ContainsKey(key))
                    {
                        // GetProperties runs once, at insertion, but Select is deferred:
                        // GetCustomAttributes runs again each time the returned sequence is
                        // enumerated.
                        _CachedObjects
                            .Add(key, new CachedObject
                            {
                                Value = type.GetProperties().Select(property =>
                                        new PropertyAttributeInfo
                                        {
                                            Property = property,
                                            Attributes = property.GetCustomAttributes(true).Cast<Attribute>()
                                        })
                            });
                    }

                    var cachedObject = _CachedObjects[key];
                    // Every read pushes Expiration to now plus _CacheLife; with a ten-minute life,
                    // a read at time t moves expiry to t plus ten minutes, so a type that is read
                    // often stays cached.
                    cachedObject.Expiration = DateTime.Now + _CacheLife;

                    return (IEnumerable<PropertyAttributeInfo>)cachedObject.Value;
                }
            }
        }
    }
}
