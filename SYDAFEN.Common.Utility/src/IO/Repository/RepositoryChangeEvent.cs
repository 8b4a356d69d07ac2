/*
 * Defines the RepositoryChange pub-sub event and binds it, with its payload type, to an event
 * aggregator behind IRepositoryChangeEvent.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.IO.Repository
{
    public class RepositoryChangeEvent : PayloadEvent<RepositoryChange, RepositoryChangePayload>,
                                         IRepositoryChangeEvent
    {
        public RepositoryChangeEvent(IEventAggregator eventAggregator) : base(eventAggregator){}
    }
    public class RepositoryChange : PubSubEvent<RepositoryChangePayload > { }
}
