/*
 * Supplies the ordered validations for a domain type, filtered by a site visit filter.
 * ResetIfFilterChanged rebuilds the type-to-metadata map from the injector and empties the
 * per-type result cache whenever the filter changes. Validations then filters and orders a type's
 * rules once and serves later calls from that cache. The filter applied is the one stored by the
 * last reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    internal class ValidationProvider : IValidationProvider
    {
        private Dictionary<Type, IValidationMetadata> _validationMetadata;
        private SiteVisitFilterArgument _visitFilter;
        private Dictionary<Type, List<BaseValidation>> _bvrBuffer;

        public ValidationProvider(SiteVisitFilterArgument visitFilter)
        {
            // Starts from an empty filter; the first reset always builds both caches.
            _visitFilter = new SiteVisitFilterArgument();
            ResetIfFilterChanged(visitFilter);
        }

        /// <summary>
        /// Types without metadata give an empty sequence and are not cached.
        /// </summary>
        public IEnumerable<BaseValidation> Validations(Type type, SiteVisitFilterArgument filterArgument)
        {
            var meta = MetadataFor(type);
            if (meta == null)
            {
                return Enumerable.Empty<BaseValidation>();
            }
            List<BaseValidation> validations = null;

            if (_bvrBuffer.ContainsKey(type))
            {
                validations = _bvrBuffer[type];
            }
            else
            {
                // Keeps rules with no filter, or rules whose filter matches the stored one and
                // that are not deprecated.
                validations = meta.Validations.Where(validation => validation.Filter == null ||
                                                                    validation.Filter.Matches(_visitFilter) && !validation.Deprecated).ToList();
                // Rules with no excluded ids go first in their declared order; the rest follow,
                // sorted by ExcludeRuleIdComparer.
                var validationsWithContents = validations.Where(val => !val.ExcludeValidationIds.Any()).ToList();
                var validationsWithoutContents = validations.Except(validationsWithContents).OrderBy(validator => validator, new ExcludeRuleIdComparer()).ToList();
                validations = validationsWithContents.Concat(validationsWithoutContents).ToList();
                _bvrBuffer.Add(type, validations);
            }

            return validations;
        }

        public void ResetIfFilterChanged(SiteVisitFilterArgument visitFilter)
        {
            // Rebuilding metadata is costly, so it happens only when the caches are not yet built
            // or the filter differs.
            if (_bvrBuffer == null || !_visitFilter.Equals(visitFilter))
            {
                _visitFilter = new SiteVisitFilterArgument(visitFilter);
                // Both caches are replaced together, so cached results are never served under a
                // different filter; a duplicate ClassType makes Add throw.
                _validationMetadata = new Dictionary<Type, IValidationMetadata>();
                _bvrBuffer = new Dictionary<Type, List<BaseValidation>>(10);

                Injector.Resolve<IEnumerable<IValidationMetadata>>().ForEach(meta => { _validationMetadata.Add(meta.ClassType, meta); });
            }
        }

        private IValidationMetadata MetadataFor(Type instanceType)
        {
            IValidationMetadata metadata = null;

            // Only types that IsReference accepts are looked up; all others get null.
            if (instanceType.IsReference())
            {
                _validationMetadata.TryGetValue(instanceType, out metadata);
            }

            return metadata;
        }
    }
}
