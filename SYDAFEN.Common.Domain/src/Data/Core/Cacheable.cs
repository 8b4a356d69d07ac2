/*
 * Base for cached data objects, giving each instance a time-to-live that defaults to the
 * configured cache setting.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Domain.Data.Core
{
    public class Cacheable : BaseData
    {
        private TimeSpan? _timeToLive;

        public virtual TimeSpan TimeToLive
        {
            get
            {
                // Resolved once, so later settings changes don't reach this instance, and an
                // explicit set always wins over the default.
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
