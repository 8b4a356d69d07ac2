/*
 * Keeps the shared validation list in _global.ValidationResults in step with three events: a
 * validation result arriving, the site visit changing, and an instance being deleted. An invalid
 * result is added, or replaces the stored result for the same validation id and instance when its
 * message differs; a valid result removes the match. After an add, the list is saved and then
 * rebuilt in sorted order from the domain processor's results. On a site-visit change the whole
 * list is rebuilt, or cleared when no visit is selected. Every change is announced through
 * IValidationChange.Added and Removed unless PausePublishEvents is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Event.Validation;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Utility.EventAggregator.Core.EventBroker;
using SYDAFEN.Common.Utility.EventAggregator.SelfTracking;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    public class ValidationManager
    {
        private readonly IGlobal _global;
        private readonly IValidationChange _validationChange;
        private IDomainProcessor _domainProcessor;
        /// <summary>
        /// Resolved through the injector on first use rather than taken as a constructor argument.
        /// </summary>
        private IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

        public ValidationManager(IValidationOccurred validationOccurred, ISiteVisitChanged siteVisitChanged, IValidationChange validationChange, IGlobal global, IDeleted iDeleted)
        {
            validationOccurred.Subscribe(OnValidationOccurred);

            siteVisitChanged.Subscribe(OnSiteVisitChanged, int.MaxValue);

            _validationChange = validationChange;
            _global = global;

            iDeleted.Subscribe(OnDeleted);
        }



        /// <summary>
        /// Shared by the delete handler and by OnValidationOccurred: it removes and saves first,
        /// then announces the removal.
        /// </summary>
        public void DeleteValidation(ValidationResult result)
        {
            _global.ValidationResults.Remove(result);
            _global.SaveValidationResults();

            if (!PausePublishEvents)
            {
                _validationChange.Removed(result);
            }
        }

        private void OnDeleted(DeletedPayload deletedPayload)
        {
            // ToList takes a snapshot first, because DeleteValidation removes from the same
            // collection that Where is reading.
            _global.ValidationResults
                .Where(vr => vr.InstanceId == deletedPayload.InstanceId)
                .ToList()
                .ForEach(DeleteValidation);
        }

        /// <summary>
        /// Builds a new untracked collection from DomainProcessor.ValidationResults. A message
        /// sorts by its text before the first '-', or by its whole text when it has none. For
        /// example, "V12-Missing date" sorts under "V12".
        /// </summary>
        private IIdSelfTrackingCollection<ValidationResult> SortedValidations()
        {
            // Example: an Error "V2-x" comes before a non-error "V1-y", because the first key
            // ranks ErrorType.Error ahead of everything else before the message prefix is
            // compared; the last key breaks remaining ties by the ErrorType value, in descending
            // order.
            return DomainProcessor.ValidationResults
                .OrderByDescending(vr => vr.ErrorType == ErrorType.Error) //errors first
                .ThenBy(vr => vr.Message.IndexOf('-') < 0 ? vr.Message : vr.Message.Substring(0, vr.Message.IndexOf('-'))) //sort by validation id
                .ThenByDescending(vr => vr.ErrorType) //errors first
                .ToIdSelfTrackingCollection(false);
        }

        /// <summary>
        /// While true, the list still changes and is saved, but no Added or Removed notifications
        /// are sent.
        /// </summary>
        public bool PausePublishEvents { get; set; }

        private void OnSiteVisitChanged(Guid? siteVisitId)
        {
            // Removals are announced on the old collection, then Added is announced on the newly
            // sorted one. Tracking is switched off only around the removal notifications.
            if (siteVisitId != null)
            {
                if (!PausePublishEvents)
                {
                    _global.ValidationResults.TrackingOff();
                    _global.ValidationResults.ForEach(_validationChange.Removed);
                    _global.ValidationResults.TrackingOn();
                }

                _global.ValidationResults = SortedValidations();

                if (!PausePublishEvents)
                {
                    _global.ValidationResults.ForEach(_validationChange.Added);
                }
            }
            else
            {
                if (!PausePublishEvents)
                {
                    _global.ValidationResults.TrackingOff();
                    _global.ValidationResults.ForEach(_validationChange.Removed);
                    _global.ValidationResults.TrackingOn();
                }

                // The clear is posted with BeginInvoke to the first open form, so it runs later on
                // that form's UI thread after the removals have already been announced; it needs
                // at least one open form.
                System.Windows.Forms.Application.OpenForms[0].BeginInvoke((Action)(() =>
                {
                    _global.ValidationResults.TrackingOff();
                    _global.ValidationResults.Clear();
                    _global.ValidationResults.TrackingOn();
                }));
            }
        }

        public void OnValidationOccurred(ValidationResult validationResult)
        {
            // SingleOrDefault throws if two stored results share both the validation id and the
            // instance id, so that pair must stay unique.
            var existingResult = _global.ValidationResults.SingleOrDefault(result => result.ValidationId == validationResult.ValidationId && validationResult.InstanceId == result.InstanceId); //there will be more than one with the same validation id when there are multiple grid instances

            if (validationResult.IsValid)
            {
                //remove it, if we can match it, else ignore
                if (existingResult != null)
                {
                    DeleteValidation(existingResult);
                }
            }
            else
            {
                // A new failure is added and saved, and then the list is replaced by a freshly
                // sorted collection built from DomainProcessor.ValidationResults.
                if (existingResult == null)
                {
                    _global.ValidationResults.Add(validationResult);
                    _global.SaveValidationResults();
                    _global.ValidationResults = SortedValidations();

                    if (!PausePublishEvents)
                    {
                        _validationChange.Added(validationResult);
                    }
                }
                else
                {
                    //add it or replace (remove plus add)
                    if (existingResult.Message != validationResult.Message)
                    {
                        // A changed message is sent as a Removed notification for the old result
                        // followed by an Added notification for the new one; when the message is
                        // the same, nothing happens.
                        DeleteValidation(existingResult);
                        _global.ValidationResults.Add(validationResult);
                        _global.SaveValidationResults();
                        _global.ValidationResults = SortedValidations();

                        if (!PausePublishEvents)
                        {
                            _validationChange.Added(validationResult);
                        }
                    }
                }
            }
        }
    }
}
