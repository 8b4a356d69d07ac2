/*
 * General LINQ-style helpers for sequences: random picks, key-based de-duplication, index and
 * successor lookup, and conversions into arrays and the project's own collection types. Several
 * methods enumerate the input more than once (Any, Count, ElementAt), so they expect a repeatable
 * sequence. The private ToArray and UnsafeToArray overloads form one chain: ToObjectArray gets an
 * enumerator, wraps it in a lazy casting converter, drains it into a List and returns its array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Utility.Extensions
{
    public static class CollectionExtensions
    {
        #region Static Fields and Constants

        /// <summary>
        /// Shared generator used by the Random overload that takes no Random argument.
        /// </summary>
        private static readonly Random _Random = new Random();

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns up to count elements at distinct random positions, in the order picked; never
        /// more than the sequence length, and an empty list for a count of zero or less or for null
        /// or empty input.
        /// </summary>
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> collection, int count, Random random)
        {
            var result = new List<T>();
            if (collection != null && collection.Any())
            {
                var indexes = new List<int>();
                var size = collection.Count();
                while (indexes.Count() < count && indexes.Count() < size)
                {
                    int index;
                    // Rejection sampling: draw again while the index is already taken. Example:
                    // size 5, count 3 could draw 2, 2, 4, 0, keeping [2, 4, 0] and returning the
                    // elements at those positions.
                    do
                    {
                        index = random.Next(size);
                    }
                    while (indexes.Contains(index));
                    indexes.Add(index);
                }
                indexes.ForEach(i => result.Add(collection.ElementAt(i)));
            }
            return result;
        }

        /// <summary>
        /// Returns distinct elements from a sequence by using a specified selector function to compare values.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to distinguish elements by.</typeparam>
        /// <param name="source">The sequence to remove duplicate elements from.</param>
        /// <param name="keySelector">A function to extract the key for each element.</param>
        /// <returns>A sequence that contains distinct elements from the source sequence.</returns>
        public static IEnumerable<TSource> Distinct<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Lazy: keys are tracked while iterating, so the first element with each key wins; for
            // keys a, b, a the first two elements are yielded. Nothing runs until enumeration
            // starts.
            var seenKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }

        public static void Enumerate(this IEnumerable collection, Action<object> action)
        {
            foreach (var item in collection)
            {
                action(item);
            }
        }

        /// <summary>
        /// Runs action on every element; a null collection throws from Any.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            if (!collection.Any())
            {
                return;
            }
            foreach (var item in collection)
            {
                action(item);
            }
        }

        public static int IndexOf<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            // Zero-based position of the first element matching predicate, or -1 when none does;
            // for [x, y, z] matching y it returns 1.
            var index = 0;
            if (items.Any())
            {
                foreach (var item in items)
                {
                    if (predicate(item))
                    {
                        return index;
                    }
                    index++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the element after the first match, or null when nothing matches or the match is
        /// last; with actLikeCircularLinkedList true those cases return the first element instead.
        /// Example: [A, B, C] matching C gives index 2, which is not below Count - 1 = 2, so null,
        /// or A when circular.
        /// </summary>
        public static T Next<T>(this IEnumerable<T> items, Func<T, bool> predicate, bool actLikeCircularLinkedList) where T : class
        {
            var index = items.IndexOf(predicate);
            T item;
            if (index != -1 && index < items.Count() - 1)
            {
                item = items.ElementAt(index + 1);
            }
            else
            {
                item = default(T);
            }
            // A null element stored right after the match is treated like no successor, so in
            // circular mode it also yields the first element.
            if (item == null && actLikeCircularLinkedList && items.Any())
            {
                item = items.First();
            }
            return item;
        }

        /// <summary>
        /// Picks one element uniformly with the caller's generator; null or empty input returns
        /// default(T).
        /// </summary>
        public static T Random<T>(this IEnumerable<T> collection, Random random)
        {
            if (collection != null && collection.Any())
            {
                var index = random.Next(collection.Count());
                return collection.ElementAt(index);
            }
            return default(T);
        }

        public static T Random<T>(this IEnumerable<T> collection)
        {
            if (collection != null && collection.Any())
            {
                var index = _Random.Next(collection.Count());
                return collection.ElementAt(index);
            }
            return default(T);
        }

        #endregion

        #region Private Methods

        private static T[] ToArray<T>(IEnumerator<T> iterator)
        {
            var list = new List<T>();
            while (iterator.MoveNext())
            {
                list.Add(iterator.Current);
            }
            return list.ToArray();
        }

        /// <summary>
        /// count only sets the list's initial capacity; every element is still copied.
        /// </summary>
        private static T[] ToArray<T>(this IEnumerable<T> collection, int count)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }
            return collection.GetEnumerator().ToArray(count);
        }

        private static T[] ToArray<T>(this IEnumerator<T> iterator, int count)
        {
            var list = new List<T>(count);
            while (iterator.MoveNext())
            {
                list.Add(iterator.Current);
            }
            return list.ToArray();
        }

        #endregion

        public static PageableList<TSource> ToPageableList<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // ToList copies the source, so later changes to it do not reach the pageable list.
            return new PageableList<TSource>(source.ToList());
        }

        public static CacheableList<T> ToCacheList<T>(this IEnumerable<T> collection) where T: ISelfTracking
        {
            var list = new CacheableList<T>();
            list.AddRange(collection);
            // Reads the default time-to-live from settings resolved through Injector, so ISettings
            // must be registered before this runs.
            list.TimeToLive = Injector.Resolve<ISettings>().DefaultCacheTimeToLive;
            return list;
        }

        #region Private Methods

        /// <summary>
        /// Converts all elements of a collection to a specified type.
        /// </summary>
        /// <returns>A type U[] containing all the elements of a collection coverted to type U.</returns>
        private static TU[] ToArray<T, TU>(this IEnumerable<T> collection, Converter<T, TU> converter)
        {
            // The collection is enumerated twice: once to count it for the list capacity, once to
            // convert.
            var count = collection.Count();
            return collection.ToArray(converter, count);
        }

        /// <summary>
        /// Converts all elements of a collection to a specified type.
        /// </summary>
        /// <returns>A type U[] containing all the elements of a collection coverted to type U.</returns>
        private static TU[] ToArray<T, TU>(this IEnumerable<T> collection, Converter<T, TU> converter, int count)
        {
            var list = new List<TU>(count);
            list.AddRange(collection.Select(t => converter(t)));
            return list.ToArray();
        }

        #endregion

        public static IdSelfTrackingCollection<T> ToIdSelfTrackingCollection<T>(this IEnumerable<T> collection, bool resetTracking = false) where T: IdSelfTracking
        {
            var result = new IdSelfTrackingCollection<T>();
            // AddRange runs between TrackingOff and TrackingOn so the initial elements are loaded
            // with tracking off; resetTracking then calls ResetTracking after tracking is back on.
            result.TrackingOff();
            result.AddRange(collection);
            result.TrackingOn();
            if (resetTracking)
            {
                result.ResetTracking();
            }
            return result;
        }

        public static object[] ToObjectArray(this IEnumerable collection)
        {
            return collection.UnsafeToArray<object>();
        }

        public static Array ToRawArray(this IEnumerable<object> input, Type targetType)       
        {                        
            // Materialized once so Count and ElementAt do not re-enumerate input; an existing
            // IList is used as is.
            var list = input as IList<object> ?? input.ToList();
            var outputArray = Array.CreateInstance(targetType, list.Count());            
            for (var i = 0; i < outputArray.Length; i++)   
            {                            
                    // Each element goes through Convert.ChangeType, e.g. [1L, "2"] with
                    // typeof(int) gives an int[] holding 1 and 2.
                    outputArray.SetValue(Convert.ChangeType(list.ElementAt(i), targetType), i);
            }            
            return outputArray;                        
        }

        public static NotifiableCollection<T> ToNotifiableCollection<T>(this IEnumerable<T> collection) where T : class
        {
            return new NotifiableCollection<T>(collection);
        }

        public static SelfTrackingCollection<T> ToSelfTrackingCollection<T>(this IEnumerable<T> collection) where T: class,ISelfTracking
        {
            var result = new SelfTrackingCollection<T>();
            // Same bulk-load pattern as ToIdSelfTrackingCollection, without the reset option.
            result.TrackingOff();
            result.AddRange(collection);
            result.TrackingOn();
            return result;
        }

        private static IEnumerable<TU> UnsafeConvertAll<T, TU>(this IEnumerable collection, Converter<T, TU> converter)
        {
            // Lazy: each item is cast to T only when enumerated, and a wrong type throws
            // InvalidCastException at that point.
            return collection
                .Cast<object>()
                .Select(item => converter((T) item));
        }

        private static IEnumerator<TU> UnsafeConvertAll<T, TU>(this IEnumerator iterator, Converter<T, TU> converter)
        {
            while (iterator.MoveNext())
            {
                yield return converter((T) iterator.Current);
            }
        }

        private static U[] UnsafeToArray<T, U>(this IEnumerator iterator, Converter<T, U> converter)
        {
            return ToArray(iterator.UnsafeConvertAll(converter));
        }

        private static T[] UnsafeToArray<T>(this IEnumerable collection)
        {
            var iterator = collection.GetEnumerator();
            // Disposes the enumerator when it implements IDisposable, after the array has been
            // fully built.
            using (iterator as IDisposable)
            {
                return UnsafeToArray<T>(iterator);
            }
        }

        private static T[] UnsafeToArray<T>(IEnumerator iterator)
        {
            Converter<object, T> converter = item => (T) item;
            return UnsafeToArray(iterator, converter);
        }

        /// <summary>
        /// Adds or update the dictionary with a key/value pair
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddOrUpdate(this IDictionary<string, object> dictionary, string key, object value)
        {
            if (dictionary.ContainsKey(key))
            {
                dictionary[key] = value;
            }
            else
            {
                dictionary.Add(key, value);
            }
        }
    }
}
