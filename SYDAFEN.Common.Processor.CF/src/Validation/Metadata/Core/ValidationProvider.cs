/*
 * Supplies, for a reference type, the ordered list of validations that apply under the stored
 * site-visit filter. ResetIfFilterChanged fills a dictionary with every IValidationMetadata the
 * injector resolves, keyed by ClassType, and starts an empty per-type buffer. Validations filters
 * and orders a type's metadata on first request and serves the buffered list afterwards. A filter
 * change replaces both dictionaries, so buffered lists are dropped along with it.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    internal class ValidationProvider : IValidationProvider
    {
        private Dictionary<Type, IValidationMetadata> _validationMetadata;
        private SiteVisitFilterArgument _visitFilter;
        /// <summary>
        /// Per-type cache of filtered, ordered validations; it is rebuilt from scratch only on a
        /// reset.
        /// </summary>
        private Dictionary<Type, List<BaseValidation>> _bvrBuffer;

        public ValidationProvider(SiteVisitFilterArgument visitFilter)
        {
            // Starts from an empty filter; the reset below loads the metadata on first use even
            // when the given filter equals the empty one.
            _visitFilter = new SiteVisitFilterArgument();
            this.ResetIfFilterChanged(visitFilter);
        }

        public IEnumerable<BaseValidation> Validations(Type type, SiteVisitFilterArgument filterArgument)
        {
            IValidationMetadata meta = this.MetadataFor(type);
            // A type without metadata has no validations.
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
                // The operator precedence here means a validation with no filter is kept even when
                // deprecated; one with a filter must match the stored visit filter and not be
                // deprecated.
                validations =
                    meta.Validations.Where(
                        validation => validation.Filter == null || (validation.Filter.Matches(_visitFilter) && !validation.Deprecated)).ToList();
                // Validations with no exclude ids come first in their original order.
                var allVal = validations.Where(val => !val.ExcludeValidationIds.Any()).ToList();
                // Validations that carry exclude ids follow, sorted by ExcludeRuleIdComparer;
                // Except also drops repeated entries from this part.
                var excludedVal =
                    validations.Except(allVal).OrderBy(
                        validator => validator, new ExcludeRuleIdComparer()).ToList();
                validations = allVal.Concat(excludedVal).ToList();
                // Later calls for this type return this same list instance until the next reset.
                _bvrBuffer.Add(type, validations);
            }

            return validations;
        }

        public void ResetIfFilterChanged(SiteVisitFilterArgument visitFilter)
        {
            // The null check forces a load on the first call; later calls with an equal filter
            // keep the loaded metadata and the buffer.
            if (_validationMetadata != null && _visitFilter.Equals(visitFilter)) return;

            // Stores a new instance built from the argument, not the caller's object itself.
            _visitFilter = new SiteVisitFilterArgument(visitFilter);
            _validationMetadata = new Dictionary<Type, IValidationMetadata>();
            _bvrBuffer = new Dictionary<Type, List<BaseValidation>>(10);

            var validationMetadatas = Injector.ResolveAll<IValidationMetadata>();
            // Dictionary.Add throws ArgumentException if two resolved metadata objects share a
            // ClassType.
            validationMetadatas.ForEach(meta => _validationMetadata.Add(meta.ClassType, meta));
        }
        private IValidationMetadata MetadataFor(Type instanceType)
        {
            IValidationMetadata metaData = null;
            // Only types passing IsReference are looked up; any other type yields null, which
            // Validations turns into an empty sequence.
            if (instanceType.IsReference())
            {
                _validationMetadata.TryGetValue(instanceType, out metaData);
            }

            return metaData;
        }
    }
}
