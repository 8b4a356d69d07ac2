/*
 * Carries a time-to-live that, unless set, is read from the injected settings' default on first
 * access and then kept.
 */
using System;
using Config = SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Utility.Caching
{
    public class Cacheable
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
