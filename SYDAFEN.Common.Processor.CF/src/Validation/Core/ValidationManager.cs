/*
 * Keeps the global list of validation results in step with incoming validation outcomes, instance
 * deletions and site visit changes. Each change is saved, the list is re-sorted, and Added or
 * Removed notifications go out through IValidationChange unless PausePublishEvents is set.
 * ExcludeRuleIdComparer orders validation data so that a rule comes before any rule whose
 * exclusion list names it.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Data;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.EventAggregator.SelfTracking;
using SYDAFEN.Common.Processor.Validation.Event.Validation;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Core;

using System.Collections.Generic;

using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.EventAggregator.Core;
namespace SYDAFEN.Common.Processor.Validation.Core
{
    public class ValidationManager
    {
        private readonly IGlobal _global;
        private readonly IValidationChange _validationChange;

        private IDomainProcessor _domainProcessor;

        public ValidationManager(IValidationOccurred validationOccurred, ISiteVisitChanged siteVisitChanged, IValidationChange validationChange, IGlobal global, IDeleted iDeleted)
        {
            validationOccurred.Subscribe(OnValidationOccurred);
            siteVisitChanged.Subscribe(OnSiteVisitChanged, int.MaxValue);

            _validationChange = validationChange;
            _global = global;

            iDeleted.Subscribe(OnDeleted);
        }

        /// <summary>
        /// Resolved from the injector on first use rather than in the constructor, then cached.
        /// </summary>
        private IDomainProcessor DomainProcessor
        {
            get { return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>()); }
        }

        /// <summary>
        /// Removes and saves before notifying, so listeners see the list without the result.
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
            // ToList copies the matches first, because DeleteValidation removes from the same
            // collection that is being searched.
            var validationsToDelete = _global.ValidationResults.Where(vr => vr.InstanceId == deletedPayload.InstanceId).ToList();

            validationsToDelete.ForEach(DeleteValidation);
        }

        /// <summary>
        /// Reads DomainProcessor's results and returns a new sorted collection. Callers assign it
        /// to the global list.
        /// </summary>
        private IIdSelfTrackingCollection<ValidationResult> SortedValidations()
        {
            // Sorts errors before all other results, then by the message text before the first
            // '-', then by ErrorType descending. A message with no '-' is sorted by its whole
            // text.
            return DomainProcessor.ValidationResults.OrderByDescending(vr => vr.ErrorType == ErrorType.Error)
                .ThenBy(vr => vr.Message.IndexOf('-') < 0 ? vr.Message : vr.Message.Substring(0, vr.Message.IndexOf('-')))
                    .ThenByDescending(vr => vr.ErrorType).ToIdSelfTrackingCollection();
        }

        /// <summary>
        /// When true, the list is still changed and saved, but no Added or Removed notification is
        /// published.
        /// </summary>
        public bool PausePublishEvents { get; set; }

        private void OnSiteVisitChanged(Guid? siteVisitId)
        {
            if (siteVisitId != null)
            {
                if (!PausePublishEvents)
                {


                    // Publishes Removed for every current result with tracking switched off on the
                    // collection, then switches tracking back on.
                    _global.ValidationResults.TrackingOff();
                    _global.ValidationResults.ForEach(_validationChange.Removed);
                    _global.ValidationResults.TrackingOn();  
                }


                // The replacement list is the sorted DomainProcessor copy, and Added is then
                // published for each entry in it.
                _global.ValidationResults = SortedValidations();

                if (!PausePublishEvents)
                {
                    _global.ValidationResults.ForEach(_validationChange.Added);

                }
            }


            else
            {
                // A null site visit only clears the list, without saving or publishing anything.
                _global.ValidationResults.Clear();
            }
        }

        public void OnValidationOccurred(ValidationResult validationResult)
        {
            // Matches on both ValidationId and InstanceId. SingleOrDefault throws if more than one
            // stored result matches.
            var result =
                _global.ValidationResults.SingleOrDefault(
                    result1 =>
                    (result1.ValidationId == validationResult.ValidationId &&
                     validationResult.InstanceId == result1.InstanceId));

            // A valid outcome removes any stored failure. A valid outcome with no stored result
            // changes nothing.
            if (validationResult.IsValid)
            {
                if (result != null)
                {
                    DeleteValidation(result);
                }

            }
            else
            {
                // A new failure is added and saved, the list is re-sorted, and Added is published.
                if (result == null)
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
                    // An existing failure with the same message is left as is. A different message
                    // publishes Removed for the old result, then Added for the new one.
                    if (result.Message != validationResult.Message)
                    {
                        DeleteValidation(result);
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

    public class ExcludeRuleIdComparer : IComparer<ValidationData>
    {
        /// <summary>
        /// Returns -1 when y excludes x, 1 when x excludes y, and 0 otherwise. y's list is checked
        /// first, so if each excludes the other the result is -1. Example: x.ValidationId 5 and
        /// y.ExcludeValidationIds {5} gives -1, placing x before y.
        /// </summary>
        public int Compare(ValidationData x, ValidationData y)
        {
            int result = y.ExcludeValidationIds.Any(ruleId => ruleId == x.ValidationId) ? -1 : x.ExcludeValidationIds.Any(ruleId => ruleId == y.ValidationId) ? 1 : 0;
            return result;
        }
    }
}
