/*
 * A List<T> that also carries a time-to-live; an explicitly set value wins, otherwise the first
 * read resolves the settings' default through Injector and stores it in the field.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.DependencyInjection;
using Config = SYDAFEN.Common.Utility.Configuration;

namespace SYDAFEN.Common.Utility.Caching
{
    public class CacheableList<T> : List<T>
    {
        private TimeSpan? _timeToLive;

        public virtual TimeSpan TimeToLive
        {
            get => (_timeToLive == null)
                ? (_timeToLive = Injector.Resolve<Config.ISettings>().DefaultCacheTimeToLive).Value
                : _timeToLive.Value;
            set => _timeToLive = value;
        }
    }
}
