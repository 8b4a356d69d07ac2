using System;

namespace SYDAFEN.Common.Utility.Caching
{
    /// <summary>
    /// Keyed cache; the two-key indexer lets the same lookup name hold separate entries per Type.
    /// </summary>
    public interface ICache
    {
        /// <summary>
        /// Sets and retrieves cache items based on the object name
        /// and the type
        /// </summary>
        object this[string lookupName] { get; set; }

        object this[string lookupName, Type type] { get; set; }

        /// <summary>
        /// Retrieve an item from the cache
        /// </summary>
        T Get<T>(string identifier);

        /// <summary>
        /// Removes an item from the cache
        /// </summary>
        void Remove(string lookupName);
    }
}
