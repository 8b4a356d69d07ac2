/*
 * Maps model types to IDisplay instances, gathered once from the injector and keyed by each
 * display's Type. A lookup for an unregistered type reuses the display of that type's generic
 * argument and caches the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SYDAFEN.Common.Processor.Display.UIComponents;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Display.Core
{
    public class DisplayProvider : IDisplayProvider
    {
        /// <summary>
        /// 所有的Display集合。IDispaly的子类，记录对应那一实体类型的显示豁免。
        /// 如果一个实体已经获取过对应的Display，把对应关系保存起来。
        /// </summary>
        private readonly IDictionary<Type, IDisplay> _displays;

        public DisplayProvider()
        {
            var displays = Injector.ResolveAll<IDisplay>(new string[0]);
            _displays = new Dictionary<Type, IDisplay>();
            // Dictionary.Add throws if two resolved displays report the same Type.
            displays.ForEach(display => _displays.Add(display.Type, display));
        }

        public bool IsRegistered(Type type)
        {
            // Checks only the dictionary, so this also returns true for types that an earlier
            // indexer fallback added.
            return _displays.ContainsKey(type);
        }

        private static readonly Type SelfTrackingCollectionType = typeof(ISelfTrackingCollection<>);

        /// <param name="type">类型为Type的Model实体类型</param>
        public IDisplay this[Type type]
        {
            get
            {
                // Caching means each type resolves its generic argument only once; if that
                // argument has no display, the lookup throws KeyNotFoundException.
                if (!_displays.ContainsKey(type))
                {
                    var genericType = Reflector.GetGenericArgument(type);
                    _displays.Add(type, _displays[genericType]);
                }
                return _displays[type];
            }
        }


    }
}
