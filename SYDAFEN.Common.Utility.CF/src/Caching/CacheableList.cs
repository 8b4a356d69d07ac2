/*
 * A List<T> that carries its own cache lifetime and falls back to the configured default when no
 * value has been assigned.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Events;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Utility.Caching
{
    public class CacheableList<T> : List<T>
    {
        private TimeSpan? _timeToLive;

        public virtual TimeSpan TimeToLive
        {
            get
            {
                // The default is resolved once, on the first read, and then stored; a later call
                // to the setter replaces it.
                if (!_timeToLive.HasValue)
                {
                    _timeToLive = Injector.Resolve<ISettings>().DefaultCacheTimeToLive;
                }

                return _timeToLive.Value;
            }
            set { _timeToLive = value; }
        }
    }
}
