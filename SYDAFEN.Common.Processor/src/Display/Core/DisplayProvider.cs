/*
 * Maps types to their display objects, filled from every IDisplay the injector resolves and keyed
 * by each display's Type.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;


namespace SYDAFEN.Common.Processor.Display.Core
{
    public class DisplayProvider : IDisplayProvider
    {
        private static readonly Type SelfTrackingCollectionType = typeof(ISelfTrackingCollection<>);
        private readonly IDictionary<Type, IDisplay> _displays;

        public DisplayProvider()
        {
            var displays = Injector.ResolveAll<IDisplay>();

            _displays = new Dictionary<Type, IDisplay>();

            // Dictionary.Add throws if two resolved displays report the same Type.
            displays.ForEach(display => { _displays.Add(display.Type, display); });
        }

        public bool IsRegistered(Type type)
        {
            return _displays.ContainsKey(type);
        }

        #region IDictionary<Type, IDisplay> Members

        public IDisplay this[Type type]
        {
            get
            {
                // On a miss, the display registered for the type's generic argument is reused and
                // cached under the requested type, so a later IsRegistered for that type returns
                // true; if the argument has no display, the lookup throws.
                if (!_displays.ContainsKey(type))
                {
                    var typeArg = type.GetGenericArgument();
                    _displays.Add(type, _displays[typeArg]);
                }

                return _displays[type];
            }
        }
        #endregion
    }
}
