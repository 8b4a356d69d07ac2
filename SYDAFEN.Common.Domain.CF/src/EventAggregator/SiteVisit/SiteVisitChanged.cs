/*
 * Declares a site-visit change event whose payload is a nullable Guid. The constructor only passes
 * the aggregator to the PayloadEvent base, so all the behaviour comes from that base class.
 */
namespace SYDAFEN.Common.Domain.EventAggregator.SiteVisit
{
    public class SiteVisitChanged : SYDAFEN.Common.Utility.EventAggregator.Core.PayloadEvent<SiteVisitChangedEvent, System.Nullable<System.Guid>>, ISiteVisitChanged, SYDAFEN.Common.Utility.EventAggregator.Core.IPayloadEvent<SiteVisitChangedEvent, System.Nullable<System.Guid>>, System.IDisposable
    {
        public SiteVisitChanged(SYDAFEN.Common.Utility.EventAggregator.Core.IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }
    }
}
