/*
 * Caches, for each type, a GetProxyDelegate built by reflection from that type's method named
 * GetProxy, whether public or not, static or instance, or inherited. The search runs only on the
 * first request for a type; later requests return the stored delegate.
 */
using System.Collections.Generic;
using System.Reflection;

namespace SYDAFEN.Common.Utility.BaseClass
{
    public class GetProxyProvider : IGetProxyProvider
    {
        private readonly Dictionary<System.Type, GetProxyDelegate> _delegates;

        public GetProxyProvider()
        {
            _delegates = new Dictionary<System.Type, GetProxyDelegate>();
        }

        public GetProxyDelegate this[System.Type type]
        {
            get
            {
                if (!_delegates.ContainsKey(type))
                {
                    var getProxyMethod = type.GetMethod("GetProxy", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);

                    _delegates.Add(type, (GetProxyDelegate) System.Delegate.CreateDelegate(typeof(GetProxyDelegate), null,getProxyMethod)) ;
                }

                return _delegates[type];
            }
        }
    }
}
