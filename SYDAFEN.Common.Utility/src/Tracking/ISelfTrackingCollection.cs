/*
 * Combines an ICollection with self-tracking and collection-change notification. It limits items
 * to ISelfTracking, so each member carries its own change state. It also adds list-style index,
 * range and bulk-removal operations.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Utility.Tracking
{
    public interface ISelfTrackingCollection<T> : ICollection<T>, ISelfTracking, INotifyCollectionChanged where T : ISelfTracking
    {
        #region Public Properties

        /// <summary>
        /// <see cref="IList{T}.this"/>
        /// </summary>
        T this[int index] { get; set; }

        /// <summary>
        /// SaveCount is marked XmlIgnore, like the tracking state inherited from ISelfTracking.
        /// </summary>
        [XmlIgnore]
        int SaveCount { get; }
        #endregion

        #region Public Methods

        /// <summary>
        /// <see cref="ICollection{T}.Add"/>
        /// </summary>
        void Add(T item);

        #region Extensions

        void AddRange(IEnumerable<T> items);

        void Insert(int index, T item);
        void InsertRange(int index, IEnumerable<T> items);
        int RemoveAll(Predicate<T> match);
        void RemoveFromDeleted(IEnumerable<T> items);
        /// <summary>
        /// RemoveRange takes a start index and a count, not an end index.
        /// </summary>
        void RemoveRange(int index, int count);
        void ReplaceWith(ISelfTrackingCollection<T> collection);

        #endregion

        #endregion

    }
}
