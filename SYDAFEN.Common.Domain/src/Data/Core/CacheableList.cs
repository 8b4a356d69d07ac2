/*
 * List that carries its own cache time-to-live, filled in the same lazy way as Cacheable, since it
 * derives from List<T> rather than Cacheable.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Domain.Data.Core
{
    public class CacheableList<T> : List<T>
    {
        private TimeSpan? _timeToLive;

        public virtual TimeSpan TimeToLive
        {
            get
            {
                // The first read without a set value pulls DefaultCacheTimeToLive from the
                // injector and keeps it.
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
