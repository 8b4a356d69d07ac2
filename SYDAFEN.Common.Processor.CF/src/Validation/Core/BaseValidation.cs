/*
 * Defines the common base for validation definitions by extending ValidationData with protected
 * constructors that only forward their arguments to the base. The overloads differ in whether the
 * view name and control names are fixed strings or functions of an object, and in whether a
 * placeholder or a function giving view-model properties is also supplied. Subclasses choose the
 * overload that fits their data, and they can override the rule and the validation type.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    /// <summary>
    /// Every constructor is protected, so a BaseValidation is only ever built as part of a
    /// subclass.
    /// </summary>
    public class BaseValidation : ValidationData 
    {
        #region "Constructors"

        /// <summary>
        /// The filter sits before the view name here but goes to the base after the control names.
        /// The same reordering happens in every overload below.
        /// </summary>
        protected BaseValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, params string[] excludeRuleIds)
                               : base(validationId, idPropertyName, errorType, properties, viewName, controlNames, filter, excludeRuleIds) { }

        /// <summary>
        /// This is the only overload that takes a placeholder. It passes the placeholder to the
        /// base after the filter.
        /// </summary>
        protected BaseValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, string placeHolder, params string[] excludeRuleIds)
                                : base(validationId, idPropertyName, errorType, properties, viewNameFunc, controlNames, filter, placeHolder, excludeRuleIds) { }

        /// <summary>
        /// Here a function supplies the view-model property names, and it reaches the base before
        /// the filter.
        /// </summary>
        protected BaseValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, Func<object, IEnumerable<string>> viewModelPropertiesFunc, params string[] excludeRuleIds)
                                : base(validationId, idPropertyName, errorType, properties, viewNameFunc, controlNames, viewModelPropertiesFunc, filter, excludeRuleIds) { }

        protected BaseValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, string viewName, IEnumerable<string> controlNames, Func<object, IEnumerable<string>> viewModelPropertiesFunc, params string[] excludeRuleIds)
                                : base(validationId, idPropertyName, errorType, properties, viewName, controlNames, viewModelPropertiesFunc, filter, excludeRuleIds) { }

        /// <summary>
        /// This has the same argument types as the overload that takes the filter before the
        /// view-name function, and it makes the same base call. Callers may pass the filter in
        /// either position.
        /// </summary>
        protected BaseValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, SiteVisitFilter filter, params string[] excludeRuleIds)
                                : base(validationId, idPropertyName, errorType, properties, viewNameFunc, controlNames, filter, excludeRuleIds) { }

        protected BaseValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, string viewName, Func<object, IEnumerable<string>> controlNamesFunc, SiteVisitFilter filter, params string[] excludeRuleIds)
                                : base(validationId, idPropertyName, errorType, properties, viewName, controlNamesFunc, filter, excludeRuleIds) { }

        /// <summary>
        /// Both view name and control names are computed from an object. The overload below differs
        /// only in where the filter is placed.
        /// </summary>
        protected BaseValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, Func<object, string> viewNameFunc, Func<object, IEnumerable<string>> controlNamesFunc, SiteVisitFilter filter, params string[] excludeRuleIds)
                                : base(validationId, idPropertyName, errorType, properties, viewNameFunc, controlNamesFunc, filter, excludeRuleIds) { }

        protected BaseValidation(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, SiteVisitFilter filter, Func<object, string> viewNameFunc, Func<object, IEnumerable<string>> controlNamesFunc, params string[] excludeRuleIds)
                                : base(validationId, idPropertyName, errorType, properties, viewNameFunc, controlNamesFunc, filter, excludeRuleIds) { }

        #endregion

        #region "Properties"
        
        /// <summary>
        /// Nothing in this class assigns the rule, so it stays null until a caller or subclass sets
        /// it.
        /// </summary>
        public virtual IRule BaseRule { get; set; }

        /// <summary>
        /// It reports Undefined unless a subclass overrides it.
        /// </summary>
        public virtual ValidationType Type { get { return ValidationType.Undefined; } }

        #endregion
    }
}
