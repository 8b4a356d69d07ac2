/*
 * Extension methods for sequences: picking items at random, finding an item's position and the
 * item after it, copying items into the library's pageable, cacheable, notifiable and
 * self-tracking collections, building typed or object arrays, and adding or replacing a dictionary
 * entry. The random pickers draw indexes with a Random and fetch each item by position. Next
 * builds on IndexOf. ToObjectArray passes the sequence's enumerator through a chain of private
 * helpers: each item is cast lazily, and the results are then copied into a list and returned as
 * an array.
 */
namespace SYDAFEN.Common.Utility.Extensions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using SYDAFEN.Common.Utility.Caching;
    using SYDAFEN.Common.Utility.Configuration;
    using SYDAFEN.Common.Utility.Containers;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Reflection;
    using SYDAFEN.Common.Utility.Tracking;

    public static class CollectionExtensions
    {
        /// <summary>
        /// Shared by the Random overload that takes no generator, so every call without a supplied
        /// Random draws from this one instance.
        /// </summary>
        private static readonly Random _Random = new Random();

        /// <summary>
        /// Picks count different positions at random and returns the items there in the order they
        /// were drawn. If count is larger than the number of items, this loop never ends.
        /// </summary>
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> collection, Int32 count, Random random)
        {
            // A null or empty collection returns an empty list whatever count is, and a count of
            // zero or less also gives an empty list, because the while loop never runs.
            var objects = new List<T>();

            if (collection != null && collection.Any())
            {
                var indexesAdded = new List<Int32>();
                var sourceCount = collection.Count();

                while (indexesAdded.Count() < count)
                {
                    var randomIndex = 0;

                    // Draws again until the index is new, so no position repeats; for 5 items and
                    // count 3, draws of 2, 2, 4 and 0 keep 2, 4 and 0.
                    do
                    {
                        randomIndex = random.Next(sourceCount);
                    } while (indexesAdded.Contains(randomIndex));

                    indexesAdded.Add(randomIndex);
                }

                // ElementAt walks the sequence again for each index when it is not a list.
                indexesAdded.ForEach(i => objects.Add(collection.ElementAt(i)));
            }

            return objects;
        }

        public static void Enumerate(this IEnumerable collection, Action<object> action)
        {
            foreach (var item in collection)
            {
                action.Invoke(item);
            }
        }

        /// <summary>
        /// On a variable typed as List&lt;T&gt;, the compiler picks the instance method
        /// List&lt;T&gt;.ForEach over this extension.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            // Any starts enumerating the sequence, so a sequence that can only be read once loses
            // its first item before the foreach.
            if (!collection.Any())
            {
                return;
            }

            foreach (var current in collection)
            {
                action.Invoke(current);
            }
        }

        /// <summary>
        /// Returns the zero-based position of the first item the predicate accepts, or -1 when
        /// nothing matches or the sequence is empty; for a, b, c and a test for c, the result is 2.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> items, Func<T, Boolean> predicate)
        {
            var currentIndex = 0;

            if (items.Any())
            {
                foreach (var item in items)
                {
                    if (predicate.Invoke(item))
                    {
                        return currentIndex;
                    }

                    currentIndex++;
                }
            }

            return -1;
        }

        public static T Next<T>(this IEnumerable<T> items, Func<T, Boolean> predicate, Boolean actLikeCircularLinkedList) where T : class
        {
            var currentIndex = items.IndexOf(predicate);
            // Returns null when nothing matches or the match is the last item; the circular option
            // then wraps to the first item.
            var nextItem = currentIndex == -1 || currentIndex >= items.Count() - 1 ? default(T) : items.ElementAt(currentIndex + 1);

            // A null item that follows the match is treated like a missing next item, so with the
            // circular option the first item is returned instead.
            if (nextItem == null)
            {
                if (actLikeCircularLinkedList && items.Any())
                {
                    nextItem = items.First();
                }
            }

            return nextItem;
        }

        /// <summary>
        /// Taking the generator as an argument lets callers use a seeded Random to get the same
        /// picks again.
        /// </summary>
        public static T Random<T>(this IEnumerable<T> collection, Random random)
        {
            if (collection != null && collection.Any())
            {
                // Next(n) gives 0 to n-1, so every item can be picked; for 3 items the index is 0,
                // 1 or 2.
                var randInt = random.Next(collection.Count());
                return collection.ElementAt(randInt);
            }

            return default(T);
        }

        public static T Random<T>(this IEnumerable<T> collection)
        {
            if (collection != null && collection.Any())
            {
                var randInt = _Random.Next(collection.Count());
                return collection.ElementAt(randInt);
            }

            return default(T);
        }

        /// <summary>
        /// Reads from the iterator's current position to its end; the iterator is neither reset nor
        /// disposed here.
        /// </summary>
        private static T[] ToArray<T>(IEnumerator<T> iterator)
        {
            var collection = new List<T>();

            while (iterator.MoveNext())
            {
                collection.Add(iterator.Current);
            }

            return collection.ToArray();
        }

        /// <summary>
        /// count only sets the list's starting capacity and does not limit the result; a count of 2
        /// over 5 items still returns all 5.
        /// </summary>
        private static T[] ToArray<T>(this IEnumerable<T> collection, int count)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            return ToArray(collection.GetEnumerator(), count);
        }

        private static T[] ToArray<T>(this IEnumerator<T> iterator, int count)
        {
            var collection = new List<T>(count);

            while (iterator.MoveNext())
            {
                collection.Add(iterator.Current);
            }

            return collection.ToArray();
        }

        /// <summary>
        /// ToList copies the items when this is called, so later changes to source do not appear in
        /// the pageable list.
        /// </summary>
        public static PageableList<TSource> ToPageableList<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return new PageableList<TSource>(source.ToList());
        }

        private static TU[] ToArray<T, TU>(this IEnumerable<T> collection, Converter<T, TU> converter)
        {
            // Counting first fixes the capacity, but the sequence is then enumerated a second time
            // by the overload below.
            var count = collection.Count();

            return ToArray(collection, converter, count);
        }

        private static TU[] ToArray<T, TU>(this IEnumerable<T> collection, Converter<T, TU> converter, int count)
        {
            var list = new List<TU>(count);
            list.AddRange(collection.Select(t => converter(t)));
            return list.ToArray();
        }

        public static CacheableList<T> ToCacheList<T>(this IEnumerable<T> collection) where T : ISelfTracking
        {
            var list = new CacheableList<T>();
            list.AddRange(collection);
            // The time to live is resolved through the injector on every call, so a settings
            // binding must be registered first.
            list.TimeToLive = Injector.Resolve<ISettings>().DefaultCacheTimeToLive;
            return list;
        }

        public static IdSelfTrackingCollection<T> ToIdSelfTrackingCollection<T>(this IEnumerable<T> collection, bool resetTracking) where T : IdSelfTracking
        {
            var source = new IdSelfTrackingCollection<T>();

            // Tracking is off while filling so that the initial items are not recorded as changes.
            source.TrackingOff();
            source.AddRange(collection);
            source.TrackingOn();

            if (resetTracking)
            {
                // Clears whatever tracking state the items brought with them.
                source.ResetTracking();
            }

            return source;
        }

        /// <summary>
        /// Every item is cast to object, so value-type items come back boxed and null items stay
        /// null; a null collection throws when its enumerator is requested.
        /// </summary>
        public static object[] ToObjectArray(this IEnumerable collection)
        {
            var returns = UnsafeToArray<object>(collection);

            return returns;
        }

        public static Array ToRawArray(this IEnumerable<object> input, Type targetType)
        {
            // The input is enumerated only once; each element must be convertible to targetType or
            // ChangeType throws.
            var list = input as IList<object> ?? input.ToList();

            // The array's length comes from the list, so empty input gives a zero-length array of
            // targetType.
            var array = Array.CreateInstance(targetType, list.Count);

            for (int index = 0; index < array.Length; index++)
            {
                // Each element is converted separately; for example, the string "12" with Int32 as
                // the target stores the integer 12.
                array.SetValue(Convert.ChangeType(list.ElementAt(index), targetType, null), index);
            }

            return array;
        }

        public static NotifiableCollection<T> ToNotifiableCollection<T>(this IEnumerable<T> collection) where T : class
        {
            return new NotifiableCollection<T>(collection);
        }

        /// <summary>
        /// Unlike the Id-based version, there is no option here to reset the items' tracking after
        /// filling.
        /// </summary>
        public static SelfTrackingCollection<T> ToSelfTrackingCollection<T>(this IEnumerable<T> collection) where T : class, ISelfTracking
        {
            var source = new SelfTrackingCollection<T>();

            source.TrackingOff();
            source.AddRange(collection);
            source.TrackingOn();

            return source;
        }

        /// <summary>
        /// Checking the key first means an existing key has its value replaced, so this never hits
        /// the duplicate-key error that Add alone would raise.
        /// </summary>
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

        /// <summary>
        /// The query is deferred, so each cast to T happens only as the result is enumerated; an
        /// item that is not a T throws at that point.
        /// </summary>
        private static IEnumerable<U> UnsafeConvertAll<T, U>(this IEnumerable collection, Converter<T, U> converter)
        {
            return from object item in collection select converter((T)item);
        }

        /// <summary>
        /// An iterator method: the source iterator advances only one step per result pulled, and
        /// nothing runs until the first MoveNext.
        /// </summary>
        private static IEnumerator<TU> UnsafeConvertAll<T, TU>(this IEnumerator iterator, Converter<T, TU> converter)
        {
            while (iterator.MoveNext())
            {
                yield return converter((T)iterator.Current);
            }
        }

        private static U[] UnsafeToArray<T, U>(this IEnumerator iterator, Converter<T, U> converter)
        {
            var enumerator = UnsafeConvertAll(iterator, converter);

            // ToArray pulls every result, so all casts and conversions run here, before the array
            // is returned.
            return ToArray(enumerator);
        }

        private static T[] UnsafeToArray<T>(this IEnumerable collection)
        {
            var iterator = collection.GetEnumerator();
            // Disposes the enumerator when it supports disposal; a plain IEnumerator does not.
            using (iterator as IDisposable)
            {
                return UnsafeToArray<T>(iterator);
            }
        }

        private static T[] UnsafeToArray<T>(IEnumerator iterator)
        {
            // With T as object, as ToObjectArray uses it, this cast always succeeds.
            Converter<Object, T> converter = item => (T)item;

            return UnsafeToArray(iterator, converter);
        }
    }
}
