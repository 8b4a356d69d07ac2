/*
 * Describes one validation rule: its id, the id property, an error type, the properties it covers,
 * rule ids it excludes and an optional site-visit filter. The view and control names are either
 * fixed values or functions over an object that are resolved later. Each constructor sets one form
 * of view name and one form of control names and leaves the other form null. Incoming sequences
 * are copied into new lists, and null becomes an empty list. Assigning Filters folds a list of
 * filters into the single Filter that the rest of the rule uses.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Domain.Validation
{
    public class ValidationData
    {
        /// <summary>
        /// Initializes only ExcludeValidationIds and Properties. ControlNames, Filter and both name
        /// functions stay null here.
        /// </summary>
        public ValidationData()
        {
            ExcludeValidationIds = new List<string>();
            Properties = new List<string>();
        }

        // Messy constructs, but need not to change ctors in child classes
        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, string viewName, IEnumerable<string> controlNames, SiteVisitFilter filter,
            params string[] excludeRuleIds)
        {
            // ViewNameFunc stays null. ToList copies the given sequences, so later changes to the
            // caller's collections are not seen here.
            ViewName = viewName;
            ControlNames = controlNames != null ? controlNames.ToList() : new List<string>();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds != null ? excludeRuleIds.ToList() : new List<string>();
            Properties = properties != null ? properties.ToList() : new List<string>();
        }

        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, Func<object, string> viewNameFunc, IEnumerable<string> controlNames,
            SiteVisitFilter filter, string placeHolder, params string[] excludeRuleIds)
        {
            // Only the function form of the view name is set, and ViewName stays null.
            ViewNameFunc = viewNameFunc;
            ControlNames = controlNames != null ? controlNames.ToList() : new List<string>();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds != null ? excludeRuleIds.ToList() : new List<string>();
            Properties = properties != null ? properties.ToList() : new List<string>();
        }

        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, Func<object, string> viewNameFunc, IEnumerable<string> controlNames,
            Func<object, IEnumerable<string>> viewModelPropertiesFunc, SiteVisitFilter filter,
            params string[] excludeRuleIds)
        {
            // This overload and the one that follows also store a function that yields view-model
            // properties. The other constructors leave ViewModelPropertiesFunc null.
            ViewNameFunc = viewNameFunc;
            ControlNames = controlNames != null ? controlNames.ToList() : new List<string>();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds != null ? excludeRuleIds.ToList() : new List<string>();
            Properties = properties != null ? properties.ToList() : new List<string>();
            ViewModelPropertiesFunc = viewModelPropertiesFunc;
        }

        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, string viewName, IEnumerable<string> controlNames,
            Func<object, IEnumerable<string>> viewModelPropertiesFunc, SiteVisitFilter filter,
            params string[] excludeRuleIds)
        {
            ViewName = viewName;
            ControlNames = controlNames != null ? controlNames.ToList() : new List<string>();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds != null ? excludeRuleIds.ToList() : new List<string>();
            Properties = properties != null ? properties.ToList() : new List<string>();
            ViewModelPropertiesFunc = viewModelPropertiesFunc;
        }

        public ValidationData(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, string viewName, IEnumerable<string> controlNames,
            IEnumerable<SiteVisitFilter> filters, params string[] excludeRuleIds)
        {
            // Only this constructor takes several filters. Assigning Filters runs its setter,
            // which derives Filter.
            ViewName = viewName;
            ControlNames = controlNames != null ? controlNames.ToList() : new List<string>();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filters = filters;
            ExcludeValidationIds = excludeRuleIds != null ? excludeRuleIds.ToList() : new List<string>();
            Properties = properties != null ? properties.ToList() : new List<string>();
        }

        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, Func<object, string> viewNameFunc, IEnumerable<string> controlNames,
            SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            ViewNameFunc = viewNameFunc;
            ControlNames = controlNames != null ? controlNames.ToList() : new List<string>();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds != null ? excludeRuleIds.ToList() : new List<string>();
            Properties = properties != null ? properties.ToList() : new List<string>();
        }

        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, string viewName, Func<object, IEnumerable<string>> controlNamesFunc,
            SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            ViewName = viewName;
            // ControlNames stays null here rather than becoming an empty list. Code that reads it
            // must allow for that when ControlNamesFunc is used.
            ControlNamesFunc = controlNamesFunc;
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds != null ? excludeRuleIds.ToList() : new List<string>();
            Properties = properties != null ? properties.ToList() : new List<string>();
        }

        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType,
            IEnumerable<string> properties, Func<object, string> viewNameFunc,
            Func<object, IEnumerable<string>> controlNamesFunc, SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            // Both names come from functions, so ViewName and ControlNames both stay null.
            ViewNameFunc = viewNameFunc;
            ControlNamesFunc = controlNamesFunc;
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds != null ? excludeRuleIds.ToList() : new List<string>();
            Properties = properties != null ? properties.ToList() : new List<string>();
        }

        public bool Deprecated { get; set; }

        public ICollection<string> ControlNames { get; set; }

        public Func<object, IEnumerable<string>> ControlNamesFunc { get; set; }

        public ErrorType ErrorType { get; set; }

        public ICollection<string> ExcludeValidationIds { get; set; }

        /// <summary>
        /// Set directly by most constructors, and overwritten whenever Filters is assigned.
        /// </summary>
        public SiteVisitFilter Filter { get; set; }

        /// <summary>
        /// Write-only. The sequence is kept in _filters, but only Filter is exposed.
        /// </summary>
        public IEnumerable<SiteVisitFilter> Filters
        {
            set
            {
                _filters = value;
                // The sequence may be enumerated up to three times, by Any, Count and then Single
                // or ForEach. A lazily evaluated query would run again on each pass. A null or
                // empty sequence clears Filter, even if a constructor had set one.
                if (_filters != null && _filters.Any())
                {
                    if (_filters.Count() == 1)
                    {
                        // With exactly one filter, that same instance becomes Filter, so later
                        // changes to it show through this rule.
                        Filter = _filters.Single();
                    }
                    else
                    {
                        // With two or more filters, a fresh SiteVisitFilter is built, and every
                        // filter is merged into it in sequence order. For example, three filters
                        // give one new object after three MergeFilter calls.
                        Filter = new SiteVisitFilter();

                        _filters.ForEach(filter => Filter.MergeFilter(filter));
                    }
                }
                else
                {
                    Filter = null;
                }
            }
        }

        public string IdPropertyName { get; set; }

        /// <summary>
        /// No constructor sets InstanceType or IsImmediate. They keep null and false until a caller
        /// assigns them.
        /// </summary>
        public Type InstanceType { get; set; }

        public bool IsImmediate { get; set; }

        public ICollection<string> Properties { get; set; }

        public string ValidationId { get; set; }

        public Func<object, IEnumerable<string>> ViewModelPropertiesFunc { get; set; }

        public string ViewName { get; set; }

        public Func<object, string> ViewNameFunc { get; set; }

        #region Private Fields

        private IEnumerable<SiteVisitFilter> _filters;

        #endregion
    }
}
