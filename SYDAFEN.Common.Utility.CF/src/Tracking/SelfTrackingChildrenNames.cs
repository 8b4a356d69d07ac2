/*
 * Caches, for each type, the names of its public instance properties whose property type
 * implements SelfTracking.SelfTrackingType. The names are found by reflection on the first request
 * and stored as an array. Only the interfaces a property type implements are checked, so a
 * property declared as that interface type itself does not match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Utility.Tracking
{
    public class SelfTrackingChildrenNames : ISelfTrackingChildrenNames
    {
        private readonly Dictionary<Type, IEnumerable<string>> _childNames;

        public SelfTrackingChildrenNames()
        {
            _childNames = new Dictionary<Type, IEnumerable<string>>();
        }

        public IEnumerable<string> this[Type type]
        {
            get
            {
                if (!_childNames.ContainsKey(type))
                    _childNames.Add(type, type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                                              .Where(propInfo => propInfo.PropertyType.GetInterfaces().Any(typ => typ == SelfTracking.SelfTrackingType))
                                              .Select(propInfo => propInfo.Name)
                                              .ToArray());

                return _childNames[type];
            }
        }
    }
}
