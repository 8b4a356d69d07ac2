/*
 * Trims strings found in an object graph's public instance properties that can be both read and
 * written, recursing into nested reference objects and writing results back through Reflector.
 * Trim holds a lock, gives the root an entry in the shared visited map and removes it in a finally
 * block. InternalTrim records each object it enters so that cycles end. Value types and
 * IEnumerable objects other than strings are not entered.
 */
namespace SYDAFEN.Common.Utility.Strings
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using SYDAFEN.Common.Utility.Reflection;

    using SYDAFEN.Common.Utility.Extensions;

    public static class Trimmer
    {
        private static readonly Object _Lockobj = new Object();
        private static readonly Type _StringType = typeof(string);
        private static readonly Dictionary<object, List<Object>> _Visited = new Dictionary<object, List<Object>>();

        private static Object InternalTrim(Object rootObj, Object obj)
        {
            if (obj != null)
            {
                var objType = obj.GetType();

                if ( objType == _StringType)
                {
                    // Strings are immutable, so the trimmed copy is returned for the caller to
                    // store.
                    obj = ((String)obj).Trim();
                }
                else if (!objType.IsValueType && !(obj is IEnumerable) && _Visited[rootObj].All(o => o != obj))
                {
                    // Recording before recursing stops cycles such as A.Child = B, B.Parent = A.
                    _Visited[rootObj].Add(obj);

                    var writableProperties =
                        objType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                            .Where(propInfo => propInfo.CanRead && propInfo.CanWrite);

                    writableProperties.ForEach(propInfo =>
                    {
                        var value = Reflector.GetValue(obj, propInfo);
                        if (value != null)
                        {
                            var newValue = InternalTrim(rootObj, value);
                            // Non-string values come back as the same instance, so this rewrites
                            // them unchanged.
                            Reflector.SetValue(obj, propInfo, newValue);
                        }
                    });
                }
            }

            return obj;
        }

        public static Object Trim(Object obj)
        {
            lock (_Lockobj)
            {
                Object ret = null;

                if (obj != null)
                {
                    _Visited.Add(obj, new List<object>());
                    try
                    {
                        ret = InternalTrim(obj, obj);
                    }
                    finally
                    {
                        _Visited.Remove(obj);
                    }
                }

                return ret;
            }
        }
    }
}
