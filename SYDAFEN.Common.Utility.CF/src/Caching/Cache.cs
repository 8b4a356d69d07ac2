using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Utility.Caching
{
    /// <summary>
    /// Entries are keyed by name plus type, and a timer sweeps out expired ones.
    /// </summary>
    public abstract class Cache : Disposable, ICache
    {
        protected readonly Dictionary<CacheKey, CachedObject> _CachedObjects = new Dictionary<CacheKey, CachedObject>(new CacheKeyComparer());

        protected TimeSpan _CacheLife;

        private System.Threading.Timer _timer;


        protected Cache(ISettings settings)
        {
            _CacheLife = settings.DefaultCacheTimeToLive;

            // First sweep after one cache life, then every cache life, on a timer thread.
            _timer = new System.Threading.Timer(OnTimer, null, _CacheLife, _CacheLife);
        }


        protected override void OnDisposing()
        {
            // The timer is stopped before the entries are cleared.
            _timer.Dispose();
            _timer = null;

            lock (_CachedObjects)
                _CachedObjects.Clear();
        }

        /// <summary>Maintenance and cleanup for cached values.</summary>
        /// <param name="state">Always null.  Pointless parameter needed by timer callbacks.</param>
        private void OnTimer(object state)
        {
            // Removed when now - Expiration >= cache life. Set stores Expiration as now and a read
            // pushes it to now + life. With a 10 min life, an entry read at t=0 goes at the first
            // sweep from t=20. One never read goes from t=10.
            var now = DateTime.Now;
            // Select all expired kvps from cache and select cachekey from kvp
            lock (_CachedObjects)
                _CachedObjects.Where(kvp => now - kvp.Value.Expiration >= _CacheLife).Select(kvp => kvp.Key).ToList().
                    ForEach(key =>
                                {
                                    // Remove expired object from cache.
                                    _CachedObjects.Remove(key);
                                });
        }

        #region public methods

        public T Get<T>(string identifier)
        {
            // Looks up by name and T. An entry stored through the string indexer has a null type,
            // so it is a different key. The cast throws if the stored value is not a T.
            return (T) ((ICache) this)[identifier, typeof (T)];
        }

        #endregion

        #region ICache Members

        /// <summary>
        /// Implementation of string indexer.
        /// </summary>
        /// <param name="lookupName">String key to return value or null if failed.</param>
        /// <returns>Object if Succeeded or null if failed.</returns>
        public virtual object this[string lookupName]
        {
            // The string indexer always uses a null type.
            get { return ((ICache) this)[lookupName, null]; }
            set { ((ICache) this)[lookupName, null] = value; }
        }

        /// <summary>Type and string value lookup using 
        /// <see cref="CacheKey"/> as key for HashTable 
        /// lookup.</summary>
        object ICache.this[string lookupName, Type type]
        {
            get
            {
                object returnValue = null;

                var key = new CacheKey(lookupName, type);

                // The key is in the cached objects HashTable...
                lock (_CachedObjects)
                    if (_CachedObjects.ContainsKey(key))
                    {
                        // Reset the expiration time for the object in the cache...
                        var item = _CachedObjects[key];
                        // Every hit extends the entry's life.
                        item.Expiration = DateTime.Now + _CacheLife;
                        // Return the object stored.
                        returnValue = item.Value;
                    }

                return returnValue;
            }
            set
            {
                var key = new CacheKey(lookupName, type);

                // Setting an existing key replaces its entry and resets Expiration.
                lock (_CachedObjects)
                {
                    if (_CachedObjects.ContainsKey(key))
                        _CachedObjects.Remove(key);

                    _CachedObjects.Add(key, new CachedObject {Value = value, Expiration = DateTime.Now});
                }
            }
        }

        /// <summary>
        /// Removes the specified key and Object from the cache if it exists...
        /// </summary>
        /// <param name="lookupName">Name of the Object to remove from cache</param>
        public void Remove(string lookupName)
        {
            lock (_CachedObjects)
                _CachedObjects.Remove(new CacheKey(lookupName));
        }

        #endregion
    }
}
