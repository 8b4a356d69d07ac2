/*
 * Holds objects in memory under a name plus an optional type and evicts them by age. Reads, writes
 * and removals all lock the shared dictionary, and a thread-pool timer sweeps it once per
 * configured lifetime. A write stamps Expiration with the current time, a read moves it forward,
 * and the sweep drops entries whose stamp is at least one lifetime old.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using Log = SYDAFEN.Common.Utility.Logging.Log;

namespace SYDAFEN.Common.Utility.Caching
{
    public abstract class Cache : Disposable, ICache
    {
        #region Constructor(s)

        protected Cache(ISettings settings)
        {
            _CacheLife = settings.DefaultCacheTimeToLive;

            // The first tick comes one lifetime after construction and then repeats at that
            // period; e.g. a five-minute lifetime sweeps at 5, 10 and 15 minutes.
            _timer = new System.Threading.Timer(
                OnTimer,
                null,
                _CacheLife,
                _CacheLife);
        }

        protected override void OnDisposing()
        {
            _timer.Dispose();
            _timer = null;
            lock (_CachedObjects)
            {
                _CachedObjects.Clear();
            }
        }

        #endregion

        #region Attribute(s)

        /// <summary>
        /// Keyed through CacheKeyComparer, so keys match by identifier and type rather than by
        /// reference.
        /// </summary>
        protected readonly Dictionary<CacheKey, CachedObject> _CachedObjects =
            new Dictionary<CacheKey, CachedObject>(new CacheKeyComparer());

        protected TimeSpan _CacheLife;

        private System.Threading.Timer _timer;

        #endregion

        #region Method(s)

        private void OnTimer(object state)
        {
            var now = DateTime.Now;

            // Remove items that are older than the expiration time.
            lock (_CachedObjects)
            {
                // ToList gathers the expired keys before any Remove, since a Dictionary cannot be
                // changed while it is being enumerated.
                _CachedObjects.Where(kvp => now - kvp.Value.Expiration >= _CacheLife)
                    .Select(kvp => kvp.Key).ToList()
                    .ForEach(key => { _CachedObjects.Remove(key); });
            }
        }

        public T Get<T>(string identifier)
        {
            return (T)((ICache)this)[identifier, typeof(T)];
        }

        public virtual object this[string lookupName]
        {
            get
            {
                return ((ICache)this)[lookupName, null];
            }
            set
            {
                ((ICache)this)[lookupName, null] = value;
            }
        }

        object ICache.this[string lookupName, Type type]
        {
            get 
            {
                object obj = null;
                var key = new CacheKey(lookupName, type);

                lock (_CachedObjects)
                {
                    if (_CachedObjects.ContainsKey(key))
                    {
                        var cachedObj = _CachedObjects[key];
                        // A hit pushes the stamp forward, which postpones eviction by the sweep.
                        cachedObj.Expiration = DateTime.Now + _CacheLife;
                        obj = cachedObj.Value;
                    }
                }

                return obj;
            }
            set
            {
                var key = new CacheKey(lookupName, type);

                lock (_CachedObjects)
                {
                    if (_CachedObjects.ContainsKey(key))
                    {
                        _CachedObjects.Remove(key);
                    }

                    // Remove-then-Add replaces any entry under the same key and resets its stamp
                    // to now.
                    _CachedObjects.Add(key, new CachedObject { Value = value, Expiration = DateTime.Now });
                }
            }
        }

        /// <summary>
        /// Matches only the untyped key, so entries stored with a type under the same name stay.
        /// </summary>
        public void Remove(string lookupName)
        {
            lock (_CachedObjects)
            {
                _CachedObjects.Remove(new CacheKey(lookupName));
            }
        }
        #endregion
    }
}
