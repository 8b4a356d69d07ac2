using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Domain.EventAggregator.SiteVisit
{
    /// <summary>
    /// Publishes and subscribes to the selected visit id; the type is IDisposable, so it should be
    /// disposed when no longer needed.
    /// </summary>
    public interface ISiteVisitChanged : IPayloadEvent<SiteVisitChangedEvent, Guid?>, IDisposable
    {
    }
}
