/*
 * Caches one delegate per type, bound to that type's method named SetProxy. The method is found by
 * reflection on the first lookup, and later lookups reuse the stored delegate.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SYDAFEN.Common.Utility.BaseClass
{
    public class SetProxyProvider : ISetProxyProvider
    {
        private readonly Dictionary<Type, SetProxyDelegate> _delegates;

        public SetProxyProvider()
        {
            _delegates = new Dictionary<Type, SetProxyDelegate>();
        }

        public SetProxyDelegate this[Type type]
        {
            get
            {
                // The search covers public and non-public, instance and static members, plus
                // inherited statics. If no such method exists, methodInfo is null and
                // CreateDelegate throws, so nothing is cached for that type.
                if (!_delegates.ContainsKey(type))
                {
                    MethodInfo methodInfo = type.GetMethod("SetProxy",
                                                           BindingFlags.Instance | BindingFlags.Static |
                                                           BindingFlags.NonPublic | BindingFlags.Public |
                                                           BindingFlags.FlattenHierarchy);
                    _delegates.Add(type,
                                   (SetProxyDelegate)
                                   Delegate.CreateDelegate(typeof (SetProxyDelegate), null, methodInfo));
                }
                return _delegates[type];
            }
        }
    }
}
