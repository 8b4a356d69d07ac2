/*
 * Resolves a delegate to each type's own proxy method and caches it, so reflection runs once per
 * type and later reads or writes go straight through the delegate. SetProxyProvider looks for a
 * method named SetProxy, and GetProxyProvider for one named GetProxy. Each provider keeps its own
 * dictionary keyed by Type and fills it lazily on the first indexer read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SYDAFEN.Common.Utility.BaseClass
{
    public interface ISetProxyProvider
    {
        SetProxyDelegate this[Type type] { get; }
    }

    public interface IGetProxyProvider
    {
        GetProxyDelegate this[Type type] { get; }
    }

    public delegate object SetProxyDelegate(object obj, IEnumerable<NameValue> nameValues);
    public delegate object GetProxyDelegate(object obj, string name);

    public class SetProxyProvider : ISetProxyProvider
    {
        readonly Dictionary<Type, SetProxyDelegate> _delegates;

        public SetProxyProvider()
        {
            _delegates = new Dictionary<Type, SetProxyDelegate>();
        }

        public SetProxyDelegate this[Type type]
        {
            get
            {
                // The first request for a type does the reflection lookup, and every later request
                // for it returns the cached delegate.
                if (!_delegates.ContainsKey(type))
                {
                    // FlattenHierarchy also lets a public or protected static SetProxy declared on
                    // a base type be found for a derived type.
                    var method = type.GetMethod("SetProxy", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy);

                    // With a null target, the found method must fit the delegate signature. If no
                    // method was found or it does not fit, CreateDelegate throws before Add, so
                    // the type stays uncached and the next read retries.
                    _delegates.Add(type, (SetProxyDelegate)Delegate.CreateDelegate(typeof(SetProxyDelegate), null, method));
                }

                return _delegates[type];
            }
        }
    }

    public class GetProxyProvider : IGetProxyProvider
    {
        readonly Dictionary<Type, GetProxyDelegate> _delegates;

        public GetProxyProvider()
        {
            _delegates = new Dictionary<Type, GetProxyDelegate>();
        }

        public GetProxyDelegate this[Type type]
        {
            get
            {
                if (!_delegates.ContainsKey(type))
                {
                    var method = type.GetMethod("GetProxy", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy);

                    _delegates.Add(type, (GetProxyDelegate)Delegate.CreateDelegate(typeof(GetProxyDelegate), null, method));
                }

                return _delegates[type];
            }
        }
    }

    public class NameValue
    {
        public NameValue(string name, object value)
        {
            Name = name;
            Value = value;
        }
        public NameValue(string name, object value, string hotKey)
        {
            Name = name;
            Value = value;
            HotKey = hotKey;
        }

        public string HotKey { get; private set; }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }
}
