/*
 * Holds the validations declared for one class type, split into instance, property and list
 * validations. Subclass constructors call the protected Add overloads, which keep a validation
 * only if its filter matches DataGlobal's current SiteVisitFilterArgument and then stamp it with
 * ClassType; the others are dropped. Readers then query the combined Validations, its immediate
 * subset, or the per-property indexer. DataGlobal and Global are resolved lazily from the injector
 * into static fields that every instance shares.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using System.Collections.Generic;
using System.Linq;
using System;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Data;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class ValidationMetadata : IValidationMetadata
    {
        protected ValidationMetadata(Type classType)
        {
            ClassType = classType;
            // The collections start empty so that the Add calls in derived constructors, which run
            // after this body, have somewhere to go.
            InstanceValidations = new List<InstanceValidation>();
            PropertyValidations = new Dictionary<string, ICollection<PropertyValidation>>();
            ListValidations = new List<ListValidation>();
        }

        /// <summary>
        /// Static, so the first resolve is cached for every subclass and instance; the ??
        /// assignment runs without a lock.
        /// </summary>
        private static IDataGlobal _dataGlobal;
        protected static IDataGlobal DataGlobal
        {
            get
            {
                return _dataGlobal ??
                       (_dataGlobal = Injector.Resolve<IDataGlobal>());
            }
        }

        private static IGlobal _global;
        protected static IGlobal Global
        {
            get
            {
                return _global ??
                       (_global = Injector.Resolve<IGlobal>());
            }
        }

        protected void Add(ListValidation validation)
        {
            // Filtering happens at registration, so the filter argument in effect when the
            // metadata is constructed decides what is kept.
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
                // Creates the list for a property on its first validation; later ones with the
                // same Property append to it, duplicates included.
                if (!PropertyValidations.ContainsKey(validation.Property))
                {
                    PropertyValidations.Add(validation.Property, new List<PropertyValidation>());
                }
                validation.InstanceType = ClassType;
                PropertyValidations[validation.Property].Add(validation);
            }
        }

        public Type ClassType { get; private set; }
        public IEnumerable<BaseValidation> ImmediateValidations
        {
            get
            {
                // Filters a freshly built Validations list on each call.
                return Validations.Where(validation => validation.IsImmediate);
            }
        }
        public ICollection<InstanceValidation> InstanceValidations { get; private set; }
        public IEnumerable<PropertyValidation> this[string propertyName]
        {
            get
            {
                // An unknown property yields an empty list instead of throwing, and a known one
                // yields a copy, so callers cannot change the stored list through it.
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
                // The order is instance validations, then property validations in dictionary
                // enumeration order, then list validations, copied into a new list each time.
                var validations = new List<BaseValidation>(InstanceValidations.ToArray());
                PropertyValidations.ForEach(prop => validations.AddRange(prop.Value.ToArray()));
                validations.AddRange(ListValidations.ToArray());
                return validations;
            }
        }
    }
}
