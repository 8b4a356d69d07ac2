/*
 * Keeps the last validation time of the current site visit in step with the domain processor. The
 * constructor subscribes to the validation-time and site-visit-changed events. When a visit is
 * selected, its stored time is read, cached and republished. Later validation-time events that
 * carry a new, non-default value are cached and written back for that visit. Clearing the visit
 * empties the cache, and validation-time events are ignored until another visit arrives.
 */
using System;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.ValidationTime
{
    public class ValidationTimeManager : Disposable
    {
        private readonly IGlobal _global;
        private readonly ISiteVisitChanged _siteVisitChanged;
        private readonly IValidationTime _validationTime;

        private IDomainProcessor _domainProcessor;
        private DateTime? _lastValidationTime;
        private Guid? _siteVisitId;

        public ValidationTimeManager(IValidationTime validatonTime, ISiteVisitChanged siteVisitChanged, IGlobal global)
        {
            _validationTime = validatonTime;
            _siteVisitChanged = siteVisitChanged;
            _global = global;
            _validationTime.Subscribe(OnValidationTime);
            _siteVisitChanged.Subscribe(OnSiteVisitChanged);
        }

        /// <summary>
        /// Resolved on first use and then kept, rather than taken through the constructor.
        /// </summary>
        private IDomainProcessor DomainProcessor =>
            _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

        protected override void OnDisposing()
        {
            _validationTime.Dispose();
            _siteVisitChanged.Dispose();
        }

        private void OnSiteVisitChanged(Guid? siteVisitId)
        {
            _siteVisitId = siteVisitId;
            if (_siteVisitId.HasValue)
            {
                // The cache is set before publishing, so if this manager receives its own publish,
                // OnValidationTime finds the value unchanged and writes nothing back.
                _lastValidationTime = DomainProcessor.LastValidationTime;
                _validationTime.Publish(_lastValidationTime);
            }
            else
            {
                _lastValidationTime = null;
            }
        }

        private void OnValidationTime(DateTime? validationTime)
        {
            // Ignores the event when no visit is selected, the time is null, or it equals
            // default(DateTime), which is DateTime.MinValue.
            if (_siteVisitId.HasValue && validationTime.HasValue &&
                validationTime != default(DateTime))
            {
                // Writes only on change, so publishing the same timestamp twice stores it once.
                if (!_lastValidationTime.HasValue || (_lastValidationTime.Value != validationTime))
                {
                    _lastValidationTime = validationTime;
                    DomainProcessor.SetLastValidationTime(_siteVisitId.Value, _lastValidationTime);
                }
            }
        }
    }
}
