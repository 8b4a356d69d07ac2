/*
 * Describes one validation rule: its id, the name of the property holding the checked entity's id,
 * an error type, the checked properties, the view and controls it refers to, and the site visits
 * it applies to. Each parameterized constructor stores the view either as a fixed ViewName or as a
 * ViewNameFunc computed from an object, and the control names either as a list or as
 * ControlNamesFunc; it sets only one of each pair. Collection inputs are copied with ToList, and a
 * null input becomes an empty list, except ControlNames when a function is given instead. The
 * Filters setter folds several site-visit filters into the single Filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LanguageResources;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Resources;

namespace SYDAFEN.Common.Domain.Validation
{
    public class ValidationData
    {
        /// <summary>
        /// No constructor here sets this flag, so it stays false unless assigned.
        /// </summary>
        public bool Deprecated { get; set; }

        /// <summary>
        /// Sets only ExcludeValidationIds and Properties, both to empty lists; ControlNames, the
        /// filters and the view settings stay null.
        /// </summary>
        public ValidationData()
        {
            ExcludeValidationIds = new List<string>();
            Properties = new List<string>();
        }

        /// <summary>
        /// Copies each sequence with ToList, so later changes to the caller's collections do not
        /// reach this rule. A null controlNames, properties or excludeRuleIds becomes an empty
        /// list, and passing no trailing ids gives an empty params array.
        /// </summary>
        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, string viewName, IEnumerable<string> controlNames, SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            ViewName = viewName;
            ControlNames = controlNames == null ? new List<string>() : controlNames.ToList();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds == null ? new List<string>() : excludeRuleIds.ToList();
            Properties = properties == null ? new List<string>() : properties.ToList();
        }

        /// <summary>
        /// Takes the view as a function of an object, so ViewName is left null.
        /// </summary>
        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, SiteVisitFilter filter, string placeHolder, params string[] excludeRuleIds)
        {
            ViewNameFunc = viewNameFunc;
            ControlNames = controlNames == null ? new List<string>() : controlNames.ToList();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds == null ? new List<string>() : excludeRuleIds.ToList();
            Properties = properties == null ? new List<string>() : properties.ToList();
        }

        /// <summary>
        /// Also stores ViewModelPropertiesFunc, a function of an object that yields property names.
        /// </summary>
        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, Func<object, IEnumerable<string>> viewModelPropertiesFunc, SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            ViewNameFunc = viewNameFunc;
            ControlNames = controlNames == null ? new List<string>() : controlNames.ToList();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds == null ? new List<string>() : excludeRuleIds.ToList();
            Properties = properties == null ? new List<string>() : properties.ToList();
            ViewModelPropertiesFunc = viewModelPropertiesFunc;
        }

        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, string viewName, IEnumerable<string> controlNames, Func<object, IEnumerable<string>> viewModelPropertiesFunc, SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            ViewName = viewName;
            ControlNames = controlNames == null ? new List<string>() : controlNames.ToList();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds == null ? new List<string>() : excludeRuleIds.ToList();
            Properties = properties == null ? new List<string>() : properties.ToList();
            ViewModelPropertiesFunc = viewModelPropertiesFunc;
        }

        /// <summary>
        /// The only public parameterized constructor. It assigns its filters through Filters, so
        /// Filter ends up as the single filter, a merge of all of them, or null.
        /// </summary>
        public ValidationData(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, string viewName, IEnumerable<string> controlNames, IEnumerable<SiteVisitFilter> filters, params string[] excludeRuleIds)
        {
            ViewName = viewName;
            ControlNames = controlNames == null ? new List<string>() : controlNames.ToList();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filters = filters;
            ExcludeValidationIds = excludeRuleIds == null ? new List<string>() : excludeRuleIds.ToList();
            Properties = properties == null ? new List<string>() : properties.ToList();
        }

        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, Func<object, string> viewNameFunc, IEnumerable<string> controlNames, SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            ViewNameFunc = viewNameFunc;
            ControlNames = controlNames == null ? new List<string>() : controlNames.ToList();
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds == null ? new List<string>() : excludeRuleIds.ToList();
            Properties = properties == null ? new List<string>() : properties.ToList();
        }

        /// <summary>
        /// ControlNamesFunc takes the place of the list here, so ControlNames stays null rather
        /// than empty.
        /// </summary>
        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, string viewName, Func<object, IEnumerable<string>> controlNamesFunc, SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            ViewName = viewName;
            ControlNamesFunc = controlNamesFunc;
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds == null ? new List<string>() : excludeRuleIds.ToList();
            Properties = properties == null ? new List<string>() : properties.ToList();
        }

        /// <summary>
        /// Both the view and the control names come from functions, so ViewName and ControlNames
        /// stay null.
        /// </summary>
        protected ValidationData(string validationId, string idPropertyName, ErrorType errorType, IEnumerable<string> properties, Func<object, string> viewNameFunc, Func<object, IEnumerable<string>> controlNamesFunc, SiteVisitFilter filter, params string[] excludeRuleIds)
        {
            ViewNameFunc = viewNameFunc;
            ControlNamesFunc = controlNamesFunc;
            ValidationId = validationId;
            IdPropertyName = idPropertyName;
            ErrorType = errorType;
            Filter = filter;
            ExcludeValidationIds = excludeRuleIds == null ? new List<string>() : excludeRuleIds.ToList();
            Properties = properties == null ? new List<string>() : properties.ToList();
        }

        public ICollection<string> ControlNames { get; set; }

        public Func<object, IEnumerable<string>> ControlNamesFunc { get; set; }

        public ErrorType ErrorType { get; set; }

        public ICollection<string> ExcludeValidationIds { get; set; }

        public SiteVisitFilter Filter { get; set; }

        /// <summary>
        /// Write-only: it keeps the sequence and recomputes Filter. A single filter is used as is,
        /// and several are merged in order into a new SiteVisitFilter; for example, three filters
        /// give a new filter with MergeFilter called three times. Null or empty input sets Filter
        /// to null, and setting Filter afterward overrides the result.
        /// </summary>
        public IEnumerable<SiteVisitFilter> Filters
        {
            set
            {
                _filters = value;

                if (_filters != null && _filters.Any())
                {
                    if (_filters.Count() == 1)
                        Filter = _filters.Single();
                    else
                    {
                        Filter = new SiteVisitFilter();
                        _filters.ForEach(filter => Filter.MergeFilter(filter));
                    }
                }
                else
                    Filter = null;
            }
        }

        private IEnumerable<SiteVisitFilter> _filters;

        public string IdPropertyName { get; set; }

        /// <summary>
        /// No constructor here sets InstanceType or IsImmediate, so they stay null and false until
        /// assigned.
        /// </summary>
        public Type InstanceType { get; set; }

        public bool IsImmediate { get; set; }

        public ICollection<string> Properties { get; set; }



        public string ValidationId { get; set; }



        public Func<object, IEnumerable<string>> ViewModelPropertiesFunc { get; set; }

        public string ViewName { get; set; }
        public Func<object, string> ViewNameFunc { get; set; }
    }
}
