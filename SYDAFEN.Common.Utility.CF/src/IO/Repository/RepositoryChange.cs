/*
 * Pub-sub event carrying a RepositoryChangePayload; it adds nothing to its base class.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.IO.Repository
{
    public class RepositoryChange : PubSubEvent<RepositoryChangePayload>
    {
        public RepositoryChange()
            : base()
        {
        }
    }
}
