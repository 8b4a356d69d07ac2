using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;


namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Self Tracking Mapping Provider
    /// </summary>
    public class SelfTrackingMappingProvider : ISelfTrackingMappingProvider
    {
        /// <summary>
        /// Mappings for the types
        /// </summary>
        private readonly IDictionary<Type, SelfTrackingMapping> _mappings;

        /// <summary>
        /// Types that are not mapped in the map provider for automatically generated map instances.
        /// </summary>
        private readonly IDictionary _nonTrackingTypes;

        /// <summary>
        /// A property provider for a type.
        /// </summary>
        private IPropertiesProvider _propertiesProvider;

        /// <summary>
        /// A property provider for a type.
        /// </summary>
        private IPropertiesProvider PropertiesProvider
        {
            get
            {
                // Resolved lazily on first use through Injector and then cached for this instance.
                return _propertiesProvider ??= Injector.Resolve<IPropertiesProvider>();
            }
        }

        /// <summary>
        /// Initializes a new instance of the SelfTrackingMappingProvider class.
        /// </summary>
        public SelfTrackingMappingProvider()
        {
            _mappings = new Dictionary<Type, SelfTrackingMapping>();
            _nonTrackingTypes = new Hashtable();
        }

        /// <summary>
        /// Get the Mappings of the object
        /// </summary>
        /// <typeparam name="T">The type of the object to map</typeparam>
        /// <param name="obj">The object to extend</param>
        /// <returns>A dictionary of type mappings</returns>
        public IDictionary<Type, SelfTrackingMapping> Mappings<T>(T obj)
            where T : ISelfTracking
        {
            return Mappings(obj.GetType());
        }

        /// <summary>
        /// Mappings of a type to more deeper mappings
        /// </summary>
        /// <param name="type">The type of the reference</param>
        /// <returns>A dictionary of type mappings</returns>
        public IDictionary<Type, SelfTrackingMapping> Mappings(Type type)
        {
            // Each type is examined only once. Once a type is recorded in either collection, later
            // calls return at once, which also stops the recursion below on cyclic property
            // graphs.
            if (!_mappings.ContainsKey(type) && !_nonTrackingTypes.Contains(type))
            {
                if (Reflector.IsReference(type) && !type.IsAbstract)
                {
                    var mapping = SelfTrackingMapping.TypeMapping(type, out var mappingKey);

                    if (mapping != null)
                    {
                        // When the mapping is stored under a different key type, the requested
                        // type is marked as non-tracking. This keeps it from being processed again
                        // while its key holds the mapping.
                        if (type != mappingKey)
                        {
                            _nonTrackingTypes.Add(type, (byte)0x00);
                        }

                        // Several types can share one mapping key; only the first mapping for a
                        // key is kept.
                        if (!_mappings.ContainsKey(mappingKey))
                        {
                            _mappings.Add(mappingKey, mapping);
                        }
                    }
                    else
                    {
                        _nonTrackingTypes.Add(type, (byte)0x00);
                    }

                    // Recurses into every property type so nested reference types get mapped too.
                    // The type is already recorded above, so self-references end here.
                    PropertiesProvider[type].Select(prop => prop.Property.PropertyType).ForEach(t => Mappings(t));
                }
                else
                {
                    // Abstract and non-reference types are remembered so they are skipped on later
                    // calls.
                    _nonTrackingTypes.Add(type, (byte)0x00);
                }
            }

            // Returns the shared dictionary for all types seen so far, not only the mappings for
            // the requested type.
            return _mappings;
        }
    }
}
