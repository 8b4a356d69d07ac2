/*
 * Builds instance-level validations that pair an InstanceRule with the properties it checks, a
 * view and controls, and the rule ids to exclude. Every constructor overload ends at one of two
 * that call the base. One of these takes a fixed view name; the other takes a view-name function
 * plus a placeholder. Single property or control names are wrapped into one-element arrays on the
 * way there. The static Correctable factories pass a view name or view-name function and control
 * names, the Uncorrectable ones pass neither, and factories without an id property name use
 * DataExtensions.IdName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    /// <summary>
    /// The rule is held in the base class's BaseRule, and Rule exposes it as an InstanceRule.
    /// </summary>
    public class InstanceValidation : BaseValidation
    {
        /// <summary>
        /// Wraps property, then goes through the overload that wraps controlName. For example,
        /// property X and control c reach the base as properties [X] and controlNames [c].
        /// </summary>
        protected InstanceValidation(string validationId,
            string idPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            string viewName,
            string controlName,
            InstanceRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, viewName, controlName, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// Wraps the single property and goes straight to the base-calling constructor, with the
        /// given control names unchanged.
        /// </summary>
        protected InstanceValidation(string validationId,
            string idPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            string viewName,
            IEnumerable<string> controlNames,
            InstanceRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, viewName, controlNames, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// A null controlName becomes an array holding one null entry, not an empty or null
        /// sequence.
        /// </summary>
        protected InstanceValidation(string validationId,
            string idPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            string viewName,
            string controlName,
            InstanceRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, properties, filter, viewName, new[] { controlName }, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// One of the two constructors that reach the base. The rule is stored through the Rule
        /// setter into BaseRule after the base constructor has run.
        /// </summary>
        protected InstanceValidation(string validationId,
            string idPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            string viewName,
            IEnumerable<string> controlNames,
            InstanceRule rule,
            params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, filter, viewName, controlNames, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// The other base-reaching constructor, taking viewNameFunc in place of a fixed view name
        /// and passing placeHolder on. Each factory shown here that calls it passes null for
        /// placeHolder.
        /// </summary>
        protected InstanceValidation(string validationId,
            string idPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            Func<object, string> viewNameFunc,
            IEnumerable<string> controlNames,
            InstanceRule rule,
            string placeHolder,
            params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, filter, viewNameFunc, controlNames, placeHolder, excludeRuleIds)
        {
            Rule = rule;
        }

        /// <summary>
        /// The (string)null cast binds the call to the string controlName overload. The result has
        /// a null view name and controlNames holding a single null.
        /// </summary>
        protected InstanceValidation(string validationId,
            string idPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            InstanceRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, null, (string)null, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// The cast picks the string controlName overload; a bare null would match both that and
        /// the IEnumerable&lt;string&gt; overload. The result, like the single-property version,
        /// has a null view name and one null control name.
        /// </summary>
        public InstanceValidation(string validationId,
            string idPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            InstanceRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, properties, filter, null, (string)null, rule, excludeRuleIds)
        {
        }

        public InstanceRule Rule
        {
            get
            {
                // The explicit cast throws InvalidCastException if BaseRule holds an object that
                // is not an InstanceRule.
                return (InstanceRule)BaseRule;
            }
            set
            {
                BaseRule = value;
            }
        }

        public override ValidationType Type
        {
            // Reports Instance whatever properties, view or rule were given.
            get { return ValidationType.Instance; }
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Overloads that take no instanceIdPropertyName use DataExtensions.IdName as the id
            // property; the others pass the caller's name through unchanged.
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, property, filter, viewName, controlNames, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, InstanceRule rule, params string[] excludeRuleIds)
        {
            return new InstanceValidation(validationId, instanceIdPropertyName, errorType, property, filter, viewName, controlNames, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName,  InstanceRule rule, params string[] excludeRuleIds)
        {
            // One PropertyMetadata supplies both the property to check (Property) and the control
            // name (Name).
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, viewName, propertyMetadata.Name, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, string instanceIdPropertyName, PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, InstanceRule rule, params string[] excludeRuleIds)
        {
            return new InstanceValidation(validationId, instanceIdPropertyName, errorType, propertyMetadata.Property, filter, viewName, propertyMetadata.Name, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, IEnumerable<PropertyMetadata> propertyMetadata, SiteVisitFilter filter, string viewName, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Select is deferred, so both sequences are recomputed from propertyMetadata each time
            // they are enumerated. Metadata [a, b] gives properties [a.Property, b.Property] and
            // controls [a.Name, b.Name], in matching order.
            return new InstanceValidation(
                validationId,
                DataExtensions.IdName,
                errorType,
                propertyMetadata.Select(pm =>pm.Property),
                filter,
                viewName,
                propertyMetadata.Select(pm =>pm.Name),
                rule,
                excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, PropertyMetadata propertyMetadata, SiteVisitFilter filter, string viewName, string controlName, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Wraps the metadata and delegates to the overload below. The given controlName is
            // used and the metadata's Name is ignored, unlike the overloads that take no
            // controlName.
            return Correctable(validationId, errorType, new[]{propertyMetadata}, filter, viewName, controlName, rule, excludeRuleIds);
        }
        public static InstanceValidation Correctable(string validationId, ErrorType errorType, IEnumerable<PropertyMetadata> propertyMetadata, SiteVisitFilter filter, string viewName, string controlName, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Every listed property shares one control: controlNames is [controlName] however many
            // metadata items there are.
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Select(pm => pm.Property), filter, viewName, new[] { controlName }, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, string property, SiteVisitFilter filter, string viewName, string controlName, InstanceRule rule, params string[] excludeRuleIds)
        {
            // A single property and control, each wrapped into a one-element array by the
            // constructor chain.
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, property, filter, viewName, controlName, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, string instanceIdPropertyName,  ErrorType errorType, string property, SiteVisitFilter filter, string viewName, string controlName, InstanceRule rule, params string[] excludeRuleIds)
        {
            return new InstanceValidation(validationId, instanceIdPropertyName, errorType, property, filter, viewName, controlName, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, string controlName, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Several properties are reported against the one control, which the constructor chain
            // wraps as [controlName].
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, properties, filter, viewName, controlName, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, string controlName, InstanceRule rule, params string[] excludeRuleIds)
        {
            return new InstanceValidation(validationId, instanceIdPropertyName, errorType, properties, filter, viewName, controlName, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, InstanceRule rule, params string[] excludeRuleIds)
        {
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, properties, filter, viewName, controlNames, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, InstanceRule rule, params string[] excludeRuleIds)
        {
            return new InstanceValidation(validationId, instanceIdPropertyName, errorType, properties, filter, viewName, controlNames, rule, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, string instanceIdPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, InstanceRule rule, params string[] excludeRuleIds)
        {
            // The view name comes from viewNameFunc, and the null passed here fills the
            // placeHolder argument.
            return new InstanceValidation(validationId, instanceIdPropertyName, errorType, properties, filter, viewNameFunc, controlNames, rule, null, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, IEnumerable<PropertyMetadata> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Property and control sequences come from the same metadata, as in the
            // fixed-view-name overload, but the view name comes from a function.
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, properties.Select(p => p.Property), filter, viewNameFunc, properties.Select(p => p.Name), rule, null, excludeRuleIds);
        }

        public static InstanceValidation Correctable(string validationId, ErrorType errorType, PropertyMetadata property, SiteVisitFilter filter, Func<object, string> viewNameFunc, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Builds, straight away, the one-element arrays that the enumerable overload would
            // build lazily with Select.
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, new[] { property.Property }, filter, viewNameFunc, new[] { property.Name }, rule, null, excludeRuleIds);
        }

        //UNCORRECTABLE FUNCTIONS
        public static InstanceValidation Uncorrectable(string validationId, ErrorType errorType, string property, SiteVisitFilter filter, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Uncorrectable factories take no view or control. Through the constructors that pass
            // (string)null, they end with a null view name and one null control name.
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, property, filter, rule, excludeRuleIds);
        }

        public static InstanceValidation Uncorrectable(string validationId, string instanceIdPropertyName, ErrorType errorType, string property, SiteVisitFilter filter, InstanceRule rule, params string[] excludeRuleIds)
        {
           // Same as above, with the caller's id property name in place of DataExtensions.IdName.
           return new InstanceValidation(validationId, instanceIdPropertyName, errorType, property, filter, rule, excludeRuleIds);
        }

        public static InstanceValidation Uncorrectable(string validationId, string instanceIdPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Multi-property uncorrectable validations use the public constructor that takes the
            // properties directly.
            return new InstanceValidation(validationId, instanceIdPropertyName, errorType, properties, filter, rule, excludeRuleIds);
        }

        public static InstanceValidation Uncorrectable(string validationId, ErrorType errorType, PropertyMetadata propertyMetadata, SiteVisitFilter filter, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Only the metadata's Property is used; its Name is not passed on, since no control
            // name is taken.
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, rule, excludeRuleIds);
        }

        public static InstanceValidation Uncorrectable(string validationId, ErrorType errorType, IEnumerable<PropertyMetadata> propertyMetadatas, SiteVisitFilter filter, InstanceRule rule, params string[] excludeRuleIds)
        {
            // Each metadata item contributes only its Property, in order. As in the single-item
            // overload, Name is dropped.
            return new InstanceValidation(validationId, DataExtensions.IdName, errorType, propertyMetadatas.Select(pm => pm.Property), filter, rule, excludeRuleIds);
        }
    }
}
