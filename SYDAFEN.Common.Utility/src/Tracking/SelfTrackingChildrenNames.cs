/*
 * Finds by reflection the public properties of a type whose declared type implements
 * ISelfTracking, caching their names per type so children are not rescanned on every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Utility.Tracking
{
    public class SelfTrackingChildrenNames : ISelfTrackingChildrenNames
    {
        private readonly Dictionary<Type, IEnumerable<string>> _childNames;

        public SelfTrackingChildrenNames()
        {
            _childNames = new Dictionary<Type, IEnumerable<String>>();
        }

        public IEnumerable<string> this[Type type]
        {
            get
            {
                // A property declared as the ISelfTracking interface itself does not match,
                // because an interface's GetInterfaces omits itself.
                if (!_childNames.ContainsKey(type))
                    _childNames.Add(type,
                        type.GetProperties()
                            .Where(
                                propInfo =>
                                    propInfo.PropertyType.GetInterfaces().Any(typ => typ == SelfTracking.SelfTrackingType))
                            .Select(propInfo => propInfo.Name).ToArray());

                return _childNames[type];
            }
        }
    }
}
