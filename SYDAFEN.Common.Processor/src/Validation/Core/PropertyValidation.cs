/*
 * Defines property-level validations: each pairs a PropertyRule with the property name(s) it
 * checks, an id property name, an error type, a site-visit filter and, when the user can fix the
 * error, the view and control name(s) where it is fixed. Every constructor is protected, so
 * callers build instances through the static Correctable, Correctable2 and Uncorrectable
 * factories. Those factories turn single names into one-element arrays and pass everything down a
 * chain of constructors that ends in a BaseValidation constructor. View and control names are
 * given either as fixed strings or as functions of an object. The rule is kept in the base class's
 * BaseRule and read back through the typed Rule property.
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
    /// <summary>
    /// Because no constructor is public, outside code gets instances only from the static
    /// factories; a subclass can also call the protected constructors directly.
    /// </summary>
    public class PropertyValidation : BaseValidation
    {
        /// <summary>
        /// Wraps the single property and control name in one-element arrays and continues to the
        /// overload that takes a fixed view name and a control-name list with no
        /// view-model-properties function.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, string controlName, PropertyRule rule, params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, viewName, new[] { controlName }, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// placeHolder is never read, and the factories in this class pass 0 for it; apart from the
        /// view-name function, the arguments are wrapped in one-element arrays just as in the
        /// string-view overload.
        /// </summary>
        protected PropertyValidation(string validationId, int placeHolder, string idPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, Func<object, string> viewNameFunc, string controlName, PropertyRule rule, params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, viewNameFunc, new[] { controlName }, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// Single-name form of the overload that also carries a function producing view-model
        /// property names; it wraps both names in one-element arrays.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, string controlName, Func<object, IEnumerable<string>> viewModelPropertiesFunc, PropertyRule rule, params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, viewName, new[] { controlName }, viewModelPropertiesFunc, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// The base class stores the names, filter and exclusions, and the rule is assigned only
        /// after the base constructor has run.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, Func<object, IEnumerable<string>> viewModelPropertiesFunc, PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, filter, viewName, controlNames, viewModelPropertiesFunc, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// For a control on no fixed view: the view name is passed as null, and this resolves to
        /// the single-control-name overload.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, string controlName, PropertyRule rule, params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, property, filter, null, controlName, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// One property checked from several controls; only the property is wrapped in an array.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, viewName, controlNames, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// Most of the fixed-view chains end here; the base overload used here takes no
        /// view-model-properties function.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, filter, viewName, controlNames, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// The base overload called here takes the view-name function and control names before the
        /// filter, unlike the fixed-view form above, so reordering these arguments would select a
        /// different base constructor.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, viewNameFunc, controlNames, filter, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// Variant that combines a view-name function with a view-model-properties function; the
        /// filter stays in fourth position in the base call.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, Func<object, IEnumerable<string>> viewModelPropertiesFunc, PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, filter, viewNameFunc, controlNames, viewModelPropertiesFunc, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// Control names come from a function of an object instead of a fixed list, as used for
        /// grid controls by a factory below.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, Func<object, IEnumerable<string>> controlNamesFunc, PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, viewName, controlNamesFunc, filter, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// Both the view name and the control names are computed by functions; the base call again
        /// places the filter after them.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, Func<object, IEnumerable<string>> controlNamesFunc, PropertyRule rule, params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, viewNameFunc, controlNamesFunc, filter, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// The (string)null cast makes the call resolve to the single-control-name overload, so the
        /// result has one property, a null view name and a control-name array that holds a single
        /// null entry rather than being empty.
        /// </summary>
        protected PropertyValidation(string validationId, string idPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, PropertyRule rule, params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, property, filter, null, (string)null, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// Returns the first property name; when several properties are given, only the first is
        /// exposed here, and an empty list makes First throw InvalidOperationException.
        /// </summary>
        public string Property => Properties.First();

        /// <summary>
        /// The getter casts BaseRule, so reading Rule throws InvalidCastException if the base class
        /// was given a rule of another type.
        /// </summary>
        public PropertyRule Rule { get => (PropertyRule)BaseRule; set => BaseRule = value; }

        public override ValidationType Type => ValidationType.Property;

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType, PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Takes the property name from the metadata's Property and uses the metadata's Name as
            // the single control name, with DataExtensions.IdName as the id property.
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, viewName, propertyMetadata.Name, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// and has grid control(s)
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType, string idName, PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, Func<object, IEnumerable<string>> controlFunc, PropertyRule rule, params string[] excludeRuleIds)
        {
            // The property becomes a one-element array, and the grid control names are left to
            // controlFunc and resolved through the control-names-function constructor.
            return new PropertyValidation(validationId, idName, errorType, new[] { propertyMetadata.Property }, filter, viewName, controlFunc, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via grid
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType, string idName, PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, string gridName, PropertyRule rule, params string[] excludeRuleIds)
        {
            // The grid name is passed in the control-name slot, so a grid is handled like any
            // single control.
            return new PropertyValidation(validationId, idName, errorType, propertyMetadata.Property, filter, viewName, gridName, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType, PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, string controlName, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Same as the metadata form above, but the caller names the control instead of it
            // being taken from the metadata's Name.
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, viewName, controlName, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, string controlName, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Plain-string form: nothing is read from metadata, and the caller supplies the id
            // property name.
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, property, filter, viewName, controlName, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Passes the property and control lists through unchanged to the list-based
            // constructor.
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, properties, filter, viewName, controlNames, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control(s)
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
        {
            // One property with several controls; routed through the constructor that wraps only
            // the property.
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, property, filter, viewName, controlNames, rule, excludeRuleIds);
        }

        public static PropertyValidation Correctable(string validationId, string idPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, string controlName, Func<object, IEnumerable<string>> viewModelPropertiesFunc, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Wraps both names itself and calls the constructor that keeps the
            // view-model-properties function.
            return new PropertyValidation(validationId, idPropertyName, errorType, new[] { property }, filter, viewName, new[] { controlName }, viewModelPropertiesFunc, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType, PropertyMetadata propertyMetadata, SiteVisitFilter filter, Func<object, string> viewNameFunc, Func<object, IEnumerable<string>> controlFunc, PropertyRule rule, params string[] excludeRuleIds)
        {
            // View name and controls are both computed; the id property defaults to
            // DataExtensions.IdName.
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, new[] { propertyMetadata.Property }, filter, viewNameFunc, controlFunc, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, Func<object, string> viewNameFunc, string controlName, Func<object, IEnumerable<string>> viewModelPropertiesFunc, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Builds one-element arrays directly so that the view-name-function and
            // view-model-properties constructor is selected.
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, new[] { property }, filter, viewNameFunc, new[] { controlName }, viewModelPropertiesFunc, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, Func<object, string> viewNameFunc, string controlName, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Single property and control with a computed view name; resolves to the constructor
            // that takes the view-name function and a control-name list.
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, new[] { property }, filter, viewNameFunc, new[] { controlName }, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
        {
            // List form of the computed-view-name variant; the lists are passed through unchanged.
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, properties, filter, viewNameFunc, controlNames, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control(s)
        /// </summary>
        public static PropertyValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Only the property is wrapped; the control list is passed through as given.
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, new[] { property }, filter, viewNameFunc, controlNames, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable(string validationId, ErrorType errorType, SiteVisitFilter filter, PropertyMetadata propertyMetadata, Func<object, string> viewNameFunc, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Uses the placeholder constructor with 0, takes the control name from the metadata's
            // Name and computes the view name; the filter comes before the metadata in this
            // parameter list.
            return new PropertyValidation(validationId, 0, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, viewNameFunc, propertyMetadata.Name, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is correctable via control
        /// </summary>
        public static PropertyValidation Correctable2(string validationId, ErrorType errorType, PropertyMetadata propertyMetadata, SiteVisitFilter filter, Func<object, string> viewNameFunc, string controlName, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Same as the previous factory except that the caller supplies the control name
            // instead of the metadata's Name.
            return new PropertyValidation(validationId, 0, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, viewNameFunc, controlName, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is not correctable
        /// </summary>
        public static PropertyValidation Uncorrectable(string validationId, ErrorType errorType, PropertyMetadata propertyMetadata, SiteVisitFilter filter, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Neither a view nor a control is given, so the validation records no place where it
            // can be fixed; the id property is DataExtensions.IdName.
            return new PropertyValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, rule, excludeRuleIds);
        }

        /// <summary>
        /// A PropertyValidation that is not correctable
        /// </summary>
        public static PropertyValidation Uncorrectable(string validationId, string instanceIdPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, PropertyRule rule, params string[] excludeRuleIds)
        {
            // Plain-string form of the uncorrectable factory, with the caller supplying the id
            // property name.
            return new PropertyValidation(validationId, instanceIdPropertyName, errorType, property, filter, rule, excludeRuleIds);
        }
    }
}
