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
    /// A validation run over a list or collection of records. It only narrows the stored rule to
    /// ListRule and reports its type as List; which screen and grid a failure points to comes
    /// entirely from the view and control names passed to the base class.
    /// </summary>
    public class ListValidation : BaseValidation
    {
        /// <summary>
        /// Wraps the single property in a one-element array and forwards to the overload taking
        /// property and control lists, so every path ends in the constructor that sets Rule.
        /// </summary>
        protected ListValidation(
            string validationId,
            string idPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            string viewName,
            string controlName,
            ListRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] {property}, filter, viewName, controlName, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// Wraps the single control name in a one-element array; a null controlName becomes an
        /// array holding one null, not a null sequence.
        /// </summary>
        protected ListValidation(
            string validationId,
            string idPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            string viewName,
            string controlName,
            ListRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, properties, filter, viewName, new[] { controlName }, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// The only constructor that calls the base class and stores the rule; every other
        /// constructor chains here, so logic added to construction belongs in this one.
        /// </summary>
        protected ListValidation(
            string validationId,
            string idPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            string viewName,
            IEnumerable<string> controlNames,
            ListRule rule,
            params string[] excludeRuleIds)
            : base(validationId, idPropertyName, errorType, properties, filter, viewName, controlNames, excludeRuleIds)
        {
            // The rule is stored through the Rule property, which writes it into BaseRule, so the
            // base class and this class always see the same rule object.
            Rule = rule;
        }

        protected ListValidation(
            string validationId,
            string idPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            string viewName,
            IEnumerable<string> controlNames,
            ListRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new[] { property }, filter, viewName, controlNames, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// The uncorrectable form: view and control names are null, so no screen or grid is given
        /// for correcting a failure. The cast on null is needed because without it the call would
        /// match more than one overload.
        /// </summary>
        protected ListValidation(
            string validationId,
            string idPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            ListRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, new [] { property }, filter, null, (IEnumerable<string>) null, rule, excludeRuleIds)
        {
        }

        /// <summary>
        /// Same as the single-property uncorrectable constructor, for several properties; the null
        /// cast picks the overload taking a control-name sequence.
        /// </summary>
        protected ListValidation(
            string validationId,
            string idPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            ListRule rule,
            params string[] excludeRuleIds)
            : this(validationId, idPropertyName, errorType, properties, filter, null, (IEnumerable<string>) null, rule, excludeRuleIds)
        {
        }

        public ListRule Rule
        {
            // A direct cast, so if BaseRule was set to a rule that is not a ListRule, reading Rule
            // throws InvalidCastException rather than returning null.
            get { return (ListRule) BaseRule; }
            set { BaseRule = value; }
        }

        /// <summary>
        /// Fixed to List for this class and every subclass that does not override it, including
        /// ListItemsValidation.
        /// </summary>
        public override ValidationType Type
        {
            get { return ValidationType.List; }
        }

        /// <summary>
        /// This validation is executed from a list or a collection 
        /// with the results displayed in the specified UI view
        /// </summary>
        /// <param name="validationId">The identity of the validation.</param>
        /// <param name="errorType">The specified error type that dictates the action to take when the validation 'fails'.</param>
        /// <param name="propertyMetadata">The property to validation executed against.</param>
        /// <param name="filter">The site visit filter.</param>
        /// <param name="viewName">The view name.</param>
        /// <param name="gridName">The grid name.</param>
        /// <param name="rule">The validation rule executed for this validation.</param>
        /// <param name="excludeRuleIds">The identity of rules that should not be executed.</param>
        /// <returns>A valid <see cref="ListValidation"/> instance.</returns>
        public static ListValidation Correctable(
            string validationId,
            ErrorType errorType,
            PropertyMetadata propertyMetadata,
            SiteVisitFilter filter,
            string viewName,
            string gridName,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            // The record is identified by DataExtensions.IdName; use the overloads taking
            // instanceIdPropertyName when another property identifies the record.
            return new ListValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, viewName, gridName, rule, excludeRuleIds);
        }

        /// <summary>
        /// This validation is executed from a list or a collection
        /// with the results displayed in the action menu of the specified view.
        /// </summary>
        /// <param name="validationId">The identity of the validation.</param>
        /// <param name="errorType">The specified error type that dictates the action to take when the validation 'fails'.</param>
        /// <param name="propertyMetadata">The property to validation executed against.</param>
        /// <param name="filter">The site visit filter.</param>
        /// <param name="viewName">The view name.</param>
        /// <param name="rule">The validation rule executed for this validation.</param>
        /// <param name="excludeRuleIds">The identity of rules that should not be executed.</param>
        /// <returns>A valid <see cref="ListValidation"/> instance.</returns>
        public static ListValidation Correctable(
            string validationId,
            ErrorType errorType,
            PropertyMetadata propertyMetadata,
            SiteVisitFilter filter,
            string viewName,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            // With no grid name the property metadata Name becomes the control name, so the
            // failure points at the control named after the property on that view.
            return new ListValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, viewName, propertyMetadata.Name, rule, excludeRuleIds);
        }

        public static ListValidation Correctable(
            string validationId,
            ErrorType errorType,
            IEnumerable<PropertyMetadata> propertyMetadata,
            SiteVisitFilter filter,
            string viewName,
            string gridName,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            // Select is deferred, so the metadata sequence is enumerated when the base class reads
            // the properties, not here; a null sequence throws ArgumentNullException at this call.
            return new ListValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Select(pm => pm.Property), filter, viewName, gridName, rule, excludeRuleIds);
        }

        public static ListValidation Correctable(
            string validationId,
            ErrorType errorType,
            IEnumerable<PropertyMetadata> propertyMetadata,
            SiteVisitFilter filter,
            string viewName,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            // Properties and control names come from the same metadata sequence, pairing each
            // property with the control named after it in the same order; the sequence is
            // enumerated separately for each projection.
            return new ListValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Select(pm => pm.Property), filter, viewName, propertyMetadata.Select(pm => pm.Name), rule, excludeRuleIds);
        }

        /// <summary>
        /// For records identified by a property other than DataExtensions.IdName, with the caller
        /// supplying the control names.
        /// </summary>
        public static ListValidation Correctable(
            string validationId,
            string instanceIdPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            string viewName,
            IEnumerable<string> controlNames,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            return new ListValidation(validationId, instanceIdPropertyName, errorType, property, filter, viewName, controlNames, rule, excludeRuleIds);
        }

        public static ListValidation Correctable(
            string validationId,
            string instanceIdPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            string viewName,
            string controlName,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            return new ListValidation(validationId, instanceIdPropertyName, errorType, property, filter, viewName, controlName, rule, excludeRuleIds);
        }

        public static ListValidation Correctable(
            string validationId,
            string instanceIdPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            string viewName,
            string controlName,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            return new ListValidation(validationId, instanceIdPropertyName, errorType, properties, filter, viewName, controlName, rule, excludeRuleIds);
        }

        public static ListValidation Correctable(
            string validationId,
            string instanceIdPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            string viewName,
            IEnumerable<string> controlNames,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            return new ListValidation(validationId, instanceIdPropertyName, errorType, properties, filter, viewName, controlNames, rule, excludeRuleIds);
        }

        /// <summary>
        /// This validation is executed from a list or a collection
        /// with the results displayed in the action menu of the specified view.
        /// </summary>
        /// <param name="validationId">The identity of the validation.</param>
        /// <param name="instanceIdPropertyName">The property that uniquely identifies the specified model instance.</param>
        /// <param name="errorType">The specified error type that dictates the action to take when the validation 'fails'.</param>
        /// <param name="property">The property to validation executed against.</param>
        /// <param name="filter">The site visit filter.</param>
        /// <param name="rule">The validation rule executed for this validation.</param>
        /// <param name="excludeRuleIds">The identity of rules that should not be executed.</param>
        /// <returns>A valid <see cref="ListValidation"/> instance.</returns>
        public static ListValidation Uncorrectable(
            string validationId,
            string instanceIdPropertyName,
            ErrorType errorType,
            string property,
            SiteVisitFilter filter,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            return new ListValidation(validationId, instanceIdPropertyName, errorType, property, filter, rule, excludeRuleIds);
        }

        /// <summary>
        /// This validation is executed from a list or a collection
        /// with the results displayed in the action menu of the specified view.
        /// </summary>
        /// <param name="validationId">The identity of the validation.</param>
        /// <param name="instanceIdPropertyName">The property that uniquely identifies the specified model instance.</param>
        /// <param name="errorType">The specified error type that dictates the action to take when the validation 'fails'.</param>
        /// <param name="properties">The properties to validationExecutor executed against.</param>
        /// <param name="filter">The site visit filter.</param>
        /// <param name="rule">The validation rule executed for this validation.</param>
        /// <param name="excludeRuleIds">The identity of rules that should not be executed.</param>
        /// <returns>A valid <see cref="ListValidation"/> instance.</returns>
        public static ListValidation Uncorrectable(
            string validationId,
            string instanceIdPropertyName,
            ErrorType errorType,
            IEnumerable<string> properties,
            SiteVisitFilter filter,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            return new ListValidation(validationId, instanceIdPropertyName, errorType, properties, filter, rule, excludeRuleIds);
        }

        /// <summary>
        /// The metadata Name is not used here, because an uncorrectable validation gives no control
        /// to point at.
        /// </summary>
        public static ListValidation Uncorrectable(
            string validationId,
            ErrorType errorType,
            PropertyMetadata propertyMetadata,
            SiteVisitFilter filter,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            return new ListValidation(validationId, DataExtensions.IdName, errorType, propertyMetadata.Property, filter, rule, excludeRuleIds);
        }

        public static ListValidation Uncorrectable(
            string validationId,
            ErrorType errorType,
            IEnumerable<PropertyMetadata> propertyMetadatas,
            SiteVisitFilter filter,
            ListRule rule,
            params string[] excludeRuleIds
            )
        {
            // Deferred projection as in the Correctable overloads; the metadata sequence must not
            // change before the base class enumerates it.
            return new ListValidation(validationId, DataExtensions.IdName, errorType, propertyMetadatas.Select(pm => pm.Property), filter, rule, excludeRuleIds);
        }
    }
}
