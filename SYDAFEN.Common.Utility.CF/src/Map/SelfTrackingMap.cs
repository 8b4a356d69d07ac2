using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Utility.Map {
    /// <summary>
    /// Mapping for tracking related properties.
    /// </summary>
    public interface ISelfTrackingMappingProvider {
        /// <summary>
        /// Gets the tracking mapping if the object is self tracking.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        IDictionary<Type, SelfTrackingMapping> Mappings<T>(T obj) where T : ISelfTracking;

        /// <summary>
        /// Gets the tracking mapping for the given type if the type is self tracking.
        /// </summary>
        /// <param name="type">The type to map to.</param>
        /// <returns></returns>
        IDictionary<Type, SelfTrackingMapping> Mappings(Type type);
    }

    /// <summary>
    /// Maps the type to the tracking type and ignored properties.
    /// </summary>
    public class SelfTrackingMapping : Dictionary<Type, string[]> { }

    /// <summary>
    /// Defines how to map objects.
    /// </summary>
    public interface IUseDestinationTypeMap {
        /// <summary>
        /// Determines whether this instance has the given type.
        /// </summary>
        /// <param name="source">Source type.</param>
        /// <param name="destination">Destination type.</param>
        /// <returns>
        /// 	<c>true</c> if the specified type has types; otherwise, <c>false</c>.
        /// </returns>
        bool HasTypes(Type source, Type destination);
    }
}
