/*
 * Keeps the last validation time of the current site visit in step between the validation-time
 * event channel and the domain processor. A site-visit change loads the stored time for that
 * visit, caches it and republishes it. An incoming validation time is cached and saved through the
 * domain processor when a visit is selected and the time is set, non-default and new. The two
 * handlers share _siteVisitId and _lastValidationTime, so a saved time always belongs to the most
 * recently announced visit.
 */
namespace SYDAFEN.Common.Processor.Validation.Event.ValidationTime
{
    using System;
    using Domain.EventAggregator.SiteVisit;
    using Domain.Validation;
    using Processor.Data;
    using Processor.Core;
    using Utility.BaseClass;
    using Utility.DependencyInjection;
    using Utility.EventAggregator.Core;

    public class ValidationTimeManager : Disposable
    {
        #region Fields

        private readonly IGlobal _global;
        private readonly ISiteVisitChanged _siteVisitChanged;
        private readonly IValidationTime _validationTime;

        private IDomainProcessor _domainProcessor;
        private DateTime? _lastValidationTime;
        private Guid? _siteVisitId;

        #endregion Fields

        #region Constructors

        public ValidationTimeManager(IValidationTime validatonTime, ISiteVisitChanged siteVisitChanged, IGlobal @global)
        {
            _validationTime = validatonTime;
            _siteVisitChanged = siteVisitChanged;
            _global = global;
            _validationTime.Subscribe(OnValidationTime);
            _siteVisitChanged.Subscribe(OnSiteVisitChanged);
        }

        #endregion Constructors

        #region Properties

        private IDomainProcessor DomainProcessor
        {
            // Resolved lazily on first use, so the domain processor is only requested from the
            // injector once an event actually needs it.
            get { return _domainProcessor ?? ( _domainProcessor = Injector.Resolve<IDomainProcessor>() ); }
        }

        #endregion Properties

        #region Methods

        #region Event Handlers

        /// <summary>
        /// Releases both event objects handed in through the constructor, ending the two
        /// subscriptions made there.
        /// </summary>
        protected override void OnDisposing()
        {
            _validationTime.Dispose();
            _siteVisitChanged.Dispose();
        }

        private void OnSiteVisitChanged(Guid? siteVisitId)
        {
            _siteVisitId = siteVisitId;
            if ( _siteVisitId.HasValue == true )
            {
                // The cache is set before publishing, so if the published value comes back through
                // OnValidationTime it equals the cache and is not written again.
                _lastValidationTime = DomainProcessor.LastValidationTime;
                _validationTime.Publish(_lastValidationTime);
            }
            else
                _lastValidationTime = null;
        }

        private void OnValidationTime(DateTime? validationTime)
        {
            // With no visit selected, a null time or default(DateTime), nothing is stored; e.g. a
            // repeat of the cached time is also ignored.
            if ( _siteVisitId.HasValue == true && validationTime.HasValue == true && validationTime != default(DateTime) && ( _lastValidationTime.HasValue == false || _lastValidationTime.Value != validationTime ) )
            {
                _lastValidationTime = validationTime;
                DomainProcessor.SetLastValidationTime(_siteVisitId.Value, _lastValidationTime);
            }
        }

        #endregion Event Handlers

        #endregion Methods
    }
}
