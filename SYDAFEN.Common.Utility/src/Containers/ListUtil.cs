/*
 * Converts untyped sequences to typed ones, changing each element with Convert.ChangeType; the
 * Type-based overload calls the generic ConvertToList through reflection for types known only at
 * run time.
 */
namespace SYDAFEN.Common.Utility.Containers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public static class ListUtil
    {
        /// <summary>
        /// Single throws during type initialization unless exactly one public static generic method
        /// is named ConvertToList.
        /// </summary>
        private static readonly MethodInfo _ConvertMethodInfo = typeof(ListUtil).GetMethods(BindingFlags.Static | BindingFlags.Public)
            .Single(m => m.IsGenericMethodDefinition && m.Name == "ConvertToList");

        public static IEnumerable<T> ConvertTo<T>(this IEnumerable items)
        {
            Type type = typeof(T);

            // Lazy: a failing conversion throws only when enumerated.
            IEnumerable<T> result = items.Cast<object>().Select(x => (T)Convert.ChangeType(x, type, null));

            return result;
        }

        public static List<T> ConvertToList<T>(this IEnumerable items)
        {
            var result = items.ConvertTo<T>().ToList();

            // Trims spare capacity left by ToList.
            result.Capacity = result.Count;

            return result;
        }

        public static IList ConvertToList(this IEnumerable items, Type targetType)
        {
            return (IList)_ConvertMethodInfo.MakeGenericMethod(targetType).Invoke(null, new object[] { items });
        }
    }
}
