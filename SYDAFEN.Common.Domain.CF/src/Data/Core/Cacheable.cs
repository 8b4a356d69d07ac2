using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Domain.Data.Core
{
    /// <summary>
    ///     Base class for cacheable data objects that can be used on the client
    /// </summary>
    public class Cacheable : BaseData
    {
        private TimeSpan? _timeToLive;

        /// <summary>
        ///     Wait period before local data is considered stale.
        /// </summary>
        public virtual TimeSpan TimeToLive
        {
            get
            {
                // The setting is resolved once and kept, so later changes to the default do not
                // reach this instance. A value set here always wins.
                if (_timeToLive == null)
                    _timeToLive = Injector.Resolve<ISettings>().DefaultCacheTimeToLive;

                return _timeToLive.Value;
            }
            set { _timeToLive = value; }
        }
    }
}
