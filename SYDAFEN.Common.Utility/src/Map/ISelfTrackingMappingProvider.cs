/*
 * Returns SelfTrackingMapping entries keyed by Type, for either a self-tracking instance or a Type
 * given directly.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Utility.Map
{
    public interface ISelfTrackingMappingProvider
    {
        IDictionary<Type, SelfTrackingMapping> Mappings<T>(T obj) where T : ISelfTracking;
        IDictionary<Type, SelfTrackingMapping> Mappings(Type type);
    }
}
