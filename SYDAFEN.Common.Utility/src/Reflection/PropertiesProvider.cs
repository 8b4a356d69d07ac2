/*
 * Returns each public property of a type paired with that property's custom attributes, inherited
 * ones included, from a cache keyed by the type's full name. The entry is created on first request
 * under a lock on the shared _CachedObjects dictionary. Each read pushes its expiration forward by
 * _CacheLife.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Configuration;

namespace SYDAFEN.Common.Utility.Reflection
{
    public class PropertiesProvider : Cache, IPropertiesProvider
    {
        public PropertiesProvider(ISettings settings)
            : base(settings)
        { }

        public IEnumerable<PropertyAttributeInfo> this[Type type]
        {
            get
            {
                var key = new CacheKey(type.FullName);

                lock (_CachedObjects)
                {
                    if (!_CachedObjects.ContainsKey(key))
                    {
                        // GetProperties runs once, when the entry is added. The Select is not
                        // materialized, so each enumeration of the cached value builds new
                        // PropertyAttributeInfo objects and reads the attributes again.
                        _CachedObjects.Add(
                            key,
                            new CachedObject
                            {
                                Value = 
                                    type.GetProperties()
                                        .Select(property => 
                                            new PropertyAttributeInfo 
                                            { 
                                                Property = property, 
                                                Attributes = property.GetCustomAttributes(true).Cast<Attribute>() 
                                            })
                            });
                    }

                    CachedObject cachedObj = _CachedObjects[key];
                    cachedObj.Expiration = DateTime.Now + _CacheLife;

                    return (IEnumerable<PropertyAttributeInfo>)cachedObj.Value;
                }
            }
        }
    }
}
