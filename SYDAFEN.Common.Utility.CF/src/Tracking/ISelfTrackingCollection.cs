using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Utility.Tracking {
    /// <summary>
    /// Defines methods for a collection of trackable objects
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ISelfTrackingCollection<T> : ICollection<T>, ISelfTracking, INotifyPropertyChanged
        where T : ISelfTracking {
        /// <summary>
        /// Gets or sets the <see cref="T"/> at the specified index.
        /// </summary>
        /// <value></value>
        T this[int index] { get; set; }

        /// <summary>
        /// Gets the save count.
        /// </summary>
        [XmlIgnore]
        int SaveCount { get; }

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item"></param>
        new void Add(T item);

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="items">The items.</param>
        void AddRange(IEnumerable<T> items);

        /// <summary>
        /// Inserts the specified item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        void Insert(int index, T item);

        /// <summary>
        /// Inserts the range.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="items">The items.</param>
        void InsertRange(int index, IEnumerable<T> items);

        /// <summary>
        /// Removes all the items that match the match.  Returns the number of items removed.
        /// </summary>
        /// <param name="match">The match.</param>
        /// <returns></returns>
        int RemoveAll(System.Predicate<T> match);

        /// <summary>
        /// Removes from deleted.
        /// </summary>
        /// <param name="items">The items.</param>
        void RemoveFromDeleted(IEnumerable<T> items);

        /// <summary>
        /// Removes items from the collection between the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="count">The count.</param>
        void RemoveRange(int index, int count);

        /// <summary>
        /// Replaces the current collection with the state of the given collection, maintaining
        /// the change/read only state of the collection.
        /// </summary>
        /// <param name="collection">The collection.</param>
        void ReplaceWith(ISelfTrackingCollection<T> collection);
    }
}
