/*
 * Holds the validations registered for one class type, grouped as instance validations,
 * per-property validations and list validations. Subclass constructors call the protected Add
 * overloads. Each overload keeps a validation only when its Filter matches the site-visit filter
 * argument of the lazily resolved data-global service, and stamps the kept validation with
 * ClassType. Readers then use the combined Validations sequence, its immediate subset, or one
 * property's validations through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class ValidationMetadata : IValidationMetadata
    {
        #region FIELDS

        /// <summary>
        /// Static caches shared by every metadata instance. Each is filled on first access to its
        /// property and never reset.
        /// </summary>
        private static IDataGlobal _dataGlobal;
        private static IGlobal _global;

        #endregion

        #region CONSTRUCTORS
        protected ValidationMetadata(Type classType)
        {
            ClassType = classType;
            InstanceValidations = new List<InstanceValidation>();
            PropertyValidations = new Dictionary<string, ICollection<PropertyValidation>>();
            ListValidations = new List<ListValidation>();
        }

        #endregion

        #region PROPERTIES

        protected static IDataGlobal DataGlobal
        {
            // Resolved on first use, and the Add overloads call this, so the injector must be able
            // to supply IDataGlobal before any metadata subclass is constructed.
            get { return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>()); }
        }

        protected static IGlobal Global
        {
            get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
        }
        #endregion


        #region IValidationMetadata Interface

        public Type ClassType { get; private set; }

        public IEnumerable<BaseValidation> ImmediateValidations
        {
            // Re-evaluated on each enumeration over a freshly built Validations list, so
            // validations added later are included.
            get { return Validations.Where(validation => validation.IsImmediate); }
        }

        public ICollection<InstanceValidation> InstanceValidations { get; private set; }

        public IEnumerable<PropertyValidation> this[string propertyName]
        {
            get
            {
                // Returns a new list: a copy for a known property, an empty one for an unknown
                // name. Callers never get null and cannot change the stored collection through it.
                var validations = new List<PropertyValidation>();
                if (PropertyValidations.ContainsKey(propertyName))
                {
                    validations = PropertyValidations[propertyName].ToList();
                }
                return validations;
            }
        }

        public ICollection<ListValidation> ListValidations { get; private set; }

        public IDictionary<string, ICollection<PropertyValidation>> PropertyValidations { get; private set; }

        public IEnumerable<BaseValidation> Validations
        {
            get
            {
                // Order is instance validations, then each property's validations in the
                // dictionary's enumeration order, then list validations. A new list is built on
                // every call.
                var validations = new List<BaseValidation>(InstanceValidations.ToArray());
                PropertyValidations.ForEach(prop => validations.AddRange(prop.Value.ToArray()));
                validations.AddRange(ListValidations.ToArray());
                return validations;
            }
        }
        #endregion

        protected void Add(ListValidation validation)
        {
            // A validation whose filter rejects the current site-visit argument is dropped without
            // notice and keeps its previous InstanceType.
            if (validation.Filter.Matches(DataGlobal.SiteVisitFilterArgument))
            {
                validation.InstanceType = ClassType;
                ListValidations.Add(validation);
            }

        }

        protected void Add(InstanceValidation validation)
        {
            if (validation.Filter.Matches(DataGlobal.SiteVisitFilterArgument))
            {
                validation.InstanceType = ClassType;
                InstanceValidations.Add(validation);
            }
        }

        protected void Add(PropertyValidation validation)
        {
            if (validation.Filter.Matches(DataGlobal.SiteVisitFilterArgument))
            {
                // The first validation for a property creates its bucket and later ones append.
                // Two validations on "Code" give one key holding two entries, and duplicates are
                // not checked.
                if (!PropertyValidations.ContainsKey(validation.Property))
                {
                    PropertyValidations.Add(validation.Property, new List<PropertyValidation>());
                }
                // Stamped only after the filter passes, so a rejected validation is left
                // untouched.
                validation.InstanceType = ClassType;
                PropertyValidations[validation.Property].Add(validation);
            }
        }
    }
}
