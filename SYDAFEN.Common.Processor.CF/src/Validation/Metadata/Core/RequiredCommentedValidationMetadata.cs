/*
 * Provides a reusable base for metadata that must check a Comments property. It adds a
 * StringLength rule with a min of 1 and a max of 4000 on Comments, keyed by the Id property.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Utility.DependencyInjection;
using System;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class RequiredCommentedValidationMetadata : ValidationMetadata
    {
        #region "Constructors"

        /// <summary>
        /// This form adds an uncorrectable Error that carries no control or view name.
        /// </summary>
        protected RequiredCommentedValidationMetadata(Type classType, string ruleId, SiteVisitFilter filter) : base(classType)
        {
            this.Add(PropertyValidation.Uncorrectable(ruleId, "Id", ErrorType.Error, "Comments", filter, Injector.Resolve<StringLength>(Injector.IsParameter(1, "min"), Injector.IsParameter(4000, "max"))));
            }

        protected RequiredCommentedValidationMetadata(Type classType, string ruleId, SiteVisitFilter filter, string controlName, string viewName) : base(classType)
        {
            // This form adds a correctable Warning, and its control and view names are handed over
            // together with the rule.
            this.Add(PropertyValidation.Correctable(ruleId, "Id", ErrorType.Warning, "Comments", filter, controlName, viewName, Injector.Resolve<StringLength>(Injector.IsParameter(1, "min"), Injector.IsParameter(4000, "max"))));
        }

        #endregion
    }
}
