/*
 * Builds and caches self-tracking mappings, walking each type's property types recursively so
 * referenced types are mapped too. Mappings are keyed by the real type that
 * SelfTrackingMapping.TypeMapping reports; abstract types, types failing IsReference and types
 * with no mapping go into a second set so they are visited once. Every call returns the one shared
 * dictionary of all mappings found so far, not just the requested type's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Utility.Map
{
    public class SelfTrackingMappingProvider : ISelfTrackingMappingProvider
    {
        private readonly IDictionary<Type, SelfTrackingMapping> _mappings;
        private readonly IDictionary _nonTrackingTypes;
        private IPropertiesProvider _propertiesProvider;

        public SelfTrackingMappingProvider()
        {
            _mappings = new Dictionary<Type, SelfTrackingMapping>();
            _nonTrackingTypes = new Hashtable();
        }

        private IPropertiesProvider PropertiesProvider => _propertiesProvider ?? (_propertiesProvider = Injector.Resolve<IPropertiesProvider>());

        public IDictionary<Type, SelfTrackingMapping> Mappings<T>(T obj) where T : ISelfTracking
        {
            return Mappings(obj.GetType());
        }

        public IDictionary<Type, SelfTrackingMapping> Mappings(Type type)
        {
            // Each type is added to one of the two caches before its properties are walked, so
            // this check also ends the recursion on self-referencing or cyclic types.
            if (!_mappings.ContainsKey(type) && !_nonTrackingTypes.Contains(type))
            {
                Type realType;
                if (type.IsReference() && !type.IsAbstract)
                {
                    var mapping = SelfTrackingMapping.TypeMapping(type, out realType);
                    if (mapping != null)
                    {
                        if (type != realType)
                        {
                            _nonTrackingTypes.Add(type, (byte) 0);
                        }

                        if (!_mappings.ContainsKey(realType))
                        {
                            _mappings.Add(realType, mapping);
                        }
                    }
                    else
                    {
                        _nonTrackingTypes.Add(type, (byte) 0);
                    }

                    PropertiesProvider[type].Select(prop => prop.Property.PropertyType).ForEach(t => Mappings(t));
                }
                else
                {
                    _nonTrackingTypes.Add(type, (byte) 0);
                }
            }
            return _mappings;
        }
    }
}
