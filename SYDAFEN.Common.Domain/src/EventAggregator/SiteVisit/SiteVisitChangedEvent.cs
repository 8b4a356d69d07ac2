/*
 * Event type that carries a site visit id, which may be null, through the aggregator.
 */
using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Domain.EventAggregator.SiteVisit
{
    public class SiteVisitChangedEvent : PubSubEvent<Guid?>
    {
    }
}
