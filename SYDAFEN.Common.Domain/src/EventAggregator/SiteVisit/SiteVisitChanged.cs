/*
 * Publishes a site visit id, which may be null, as a SiteVisitChangedEvent. DataGlobal raises it
 * through ISiteVisitChanged when SiteVisitId changes.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Domain.EventAggregator.SiteVisit
{
    public class SiteVisitChanged : PayloadEvent<SiteVisitChangedEvent, Guid?>, ISiteVisitChanged
    {
        public SiteVisitChanged(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }
    }
}
