/*
 * Describes a validation of one or more properties checked by a PropertyRule, which is held in
 * BaseValidation's BaseRule slot. Constructors are protected, so instances come from the static
 * factories: Correctable variants pass a view name or view name function plus control names or a
 * control name function, while Uncorrectable variants pass neither. Factories that take
 * PropertyMetadata use its Property as the validated property and, where no control is given, its
 * Name as the control, and use DataExtensions.IdName as the id property name. A single property or
 * control name is often wrapped into a one-element array on its way to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    public partial class PropertyValidation : BaseValidation
    {
        // Prevents construction not through predefined validations
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames,
            Func<object, IEnumerable<string>> viewModelPropertiesFunc, PropertyRule rule, params string[] excludeRuleIds)
            : base(
                validationId, idPropertyName, errorType, properties, filter, viewName, controlNames,
                viewModelPropertiesFunc, excludeRuleIds)
        {
            // Stored through BaseRule, so Rule reads it back with a cast; this overload is the one
            // that forwards a view-model properties function together with a fixed view name.
            Rule = rule;
        }

        /// <summary>
        /// Passes null for the view name, keeping only the single control name.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, string property,
            SiteVisitFilter filter, string controlName, PropertyRule rule, params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, property, filter, null, controlName, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// Wraps the single property into a one-element array and forwards to the overload below.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, string property,
            SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, PropertyRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, viewName, controlNames, rule,
                excludeRuleIds)
        {
        }

        /// <summary>
        /// Uses the base overload taking a fixed view name and fixed control names, without a
        /// view-model properties function.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames,
            PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, filter, viewName, controlNames, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// Here filter is passed after the control names, which matches a separate base overload
        /// taking a view name function.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc,
            IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
            : base(
                validationId, idPropertyName, errorType, properties, viewNameFunc, controlNames, filter, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// Combines a view name function with fixed control names and a view-model properties
        /// function.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc,
            IEnumerable<string> controlNames, Func<object, IEnumerable<string>> viewModelPropertiesFunc,
            PropertyRule rule, params string[] excludeRuleIds)
            : base(
                validationId, idPropertyName, errorType, properties, filter, viewNameFunc, controlNames,
                viewModelPropertiesFunc, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// Control names come from a function of an object while the view name is fixed.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, SiteVisitFilter filter, string viewName,
            Func<object, IEnumerable<string>> controlNamesFunc, PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, viewName, controlNamesFunc, filter,
                excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// Both the view name and the control names are computed by functions.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc,
            Func<object, IEnumerable<string>> controlNamesFunc, PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, viewNameFunc, controlNamesFunc, filter,
                excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// Passes null for both the view argument and the control argument; the Uncorrectable
        /// factories rely on this.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, string property,
            SiteVisitFilter filter, PropertyRule rule, params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, property, filter, null, null, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// Takes the first of Properties and throws InvalidOperationException if Properties is
        /// empty; the one-element arrays built by the single-property overloads give that element.
        /// </summary>
        public string Property
        {
            get { return Properties.First(); }
        }

        /// <summary>
        /// Explicit cast of BaseRule: a null BaseRule reads as null, while a rule of any other type
        /// throws InvalidCastException.
        /// </summary>
        public PropertyRule Rule
        {
            get { return (PropertyRule) BaseRule; }
            set { BaseRule = value; }
        }

        /// <summary>
        /// Reports a property validation whether it covers one property or several.
        /// </summary>
        public override ValidationType Type
        {
            get { return ValidationType.Property; }
        }

        /// <summary>
        /// Uses the metadata's Name as the control name and DataExtensions.IdName as the id
        /// property.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType,
            PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, PropertyRule rule,
            params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property,
                filter, viewName, propertyMetadata.Name, rule, excludeRuleIds);
        }

        /// <summary>
        /// Takes an explicit id name and a control name function, while the view name stays fixed.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType, string idName,
            PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName,
            Func<object, IEnumerable<string>> controlFunc, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, idName, errorType, new[] { propertyMetadata.Property }, filter,
                viewName, controlFunc, rule, excludeRuleIds);
        }

        /// <summary>
        /// The gridName fills the control name slot.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType, string idName,
            PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, string gridName,
            PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, idName, errorType, propertyMetadata.Property, filter, viewName,
                gridName, rule, excludeRuleIds);
        }

        /// <summary>
        /// Same as the first Correctable but with an explicit control name instead of the
        /// metadata's Name.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType,
            PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, string controlName,
            PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property,
                filter, viewName, controlName, rule, excludeRuleIds);
        }

        /// <summary>
        /// Plain string property, with the caller supplying the id property name.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName,
            ErrorType errorType, string property, SiteVisitFilter filter,
            string viewName, string controlName, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, property, filter, viewName,
                controlName, rule, excludeRuleIds);
        }

        /// <summary>
        /// Passes several properties and control names straight through; Property later returns
        /// only the first.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName,
            ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter,
            string viewName, IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, properties, filter, viewName,
                controlNames, rule, excludeRuleIds);
        }

        /// <summary>
        /// One property with several control names.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName,
            ErrorType errorType, string property, SiteVisitFilter filter, string viewName,
            IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, property, filter, viewName,
                controlNames, rule, excludeRuleIds);
        }

        /// <summary>
        /// Wraps property and control name into one-element arrays so the view-model properties
        /// function reaches the base.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string idPropertyName, ErrorType errorType,
            string property, SiteVisitFilter filter, string viewName, string controlName,
            Func<object, IEnumerable<string>> viewModelPropertiesFunc, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, idPropertyName, errorType, new[] { property }, filter, viewName,
                new[] { controlName }, viewModelPropertiesFunc, rule, excludeRuleIds);
        }

        /// <summary>
        /// Both the view name and the controls come from functions; the metadata's property is
        /// wrapped into an array.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType,
            PropertyMetadata propertyMetadata, SiteVisitFilter filter, Func<object, string> viewNameFunc,
            Func<object, IEnumerable<string>> controlFunc, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, new[] { propertyMetadata.Property }, filter,
                viewNameFunc, controlFunc, rule, excludeRuleIds);
        }

        /// <summary>
        /// View name function, a single wrapped control name and a view-model properties function,
        /// for a caller-named id property.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName,
            ErrorType errorType, string property, SiteVisitFilter filter,
            Func<object, string> viewNameFunc, string controlName, Func<object, IEnumerable<string>> viewModelPropertiesFunc,
            PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, new[] { property }, filter,
                viewNameFunc, new[] { controlName }, viewModelPropertiesFunc, rule, excludeRuleIds);
        }

        /// <summary>
        /// As above without the view-model properties function.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName,
            ErrorType errorType, string property, SiteVisitFilter filter,
            Func<object, string> viewNameFunc, string controlName, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, new[] { property }, filter,
                viewNameFunc, new[] { controlName }, rule, excludeRuleIds);
        }

        /// <summary>
        /// Several properties and control names with a computed view name.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName,
            ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter,
            Func<object, string> viewNameFunc, IEnumerable<string> controlNames, PropertyRule rule,
            params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, properties, filter,
                viewNameFunc, controlNames, rule, excludeRuleIds);
        }

        /// <summary>
        /// Single wrapped property, computed view name and several control names.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName,
            ErrorType errorType, string property, SiteVisitFilter filter, Func<object, string> viewNameFunc,
            IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, new[] { property }, filter,
                viewNameFunc, controlNames, rule, excludeRuleIds);
        }

        /// <summary>
        /// The metadata's Name becomes the control name; filter comes before the metadata here,
        /// unlike the other metadata overloads.
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType,
            SiteVisitFilter filter, PropertyMetadata propertyMetadata, Func<object, string> viewNameFunc,
            PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property,
                filter, viewNameFunc, propertyMetadata.Name, rule, excludeRuleIds);
        }

        /// <summary>
        /// Like the overload above but with an explicit control name in place of the metadata's
        /// Name, and filter after the metadata.
        /// </summary>
        public static PropertyValidation Correctable2(string validationId, ErrorType errorType,
            PropertyMetadata propertyMetadata, SiteVisitFilter filter, Func<object, string> viewNameFunc,
            string controlName, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter,
                viewNameFunc, controlName, rule, excludeRuleIds);
        }

        /// <summary>
        /// Supplies no view or control name, with DataExtensions.IdName as the id property.
        /// </summary>
        public static PropertyValidation Uncorrectable(string validationId, ErrorType errorType,
            PropertyMetadata propertyMetadata, SiteVisitFilter filter, PropertyRule rule, params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter,
                rule, excludeRuleIds);
        }

        /// <summary>
        /// Same, with a caller-named id property and a plain string property.
        /// </summary>
        public static PropertyValidation Uncorrectable(string validationId, string instanceIdPropertyName,
            ErrorType errorType, string property, SiteVisitFilter filter, PropertyRule rule,
            params string[] excludeRuleIds)
        {
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, property, filter, rule,
                excludeRuleIds);
        }
    }
}
