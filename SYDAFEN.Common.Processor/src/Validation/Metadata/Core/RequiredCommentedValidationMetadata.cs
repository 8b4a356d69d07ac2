/*
 * Like CommentedValidationMetadata, but it resolves StringLength with both a minimum of 1 and a
 * maximum of 4000 instead of a maximum alone. Each constructor registers one such rule for
 * "Comments" under the given ruleId and filter.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class RequiredCommentedValidationMetadata : ValidationMetadata
    {
        protected RequiredCommentedValidationMetadata(Type classType, String ruleId, SiteVisitFilter filter) : base(classType)
        {
            // Reports a Warning through the Uncorrectable factory.
            Add(PropertyValidation.Uncorrectable(
                    ruleId,
                    "Id",
                    ErrorType.Warning,
                    "Comments",
                    filter,
                    Injector.Resolve<StringLength>(Injector.IsParameter(1, "min"), Injector.IsParameter(4000, "max"))
                ));
        }

        protected RequiredCommentedValidationMetadata(Type classType, String ruleId, SiteVisitFilter filter, String controlName, String viewName) : base(classType)
        {
            // Reports MeasureOver through the Correctable factory and passes controlName and
            // viewName along with the rule.
            Add(PropertyValidation.Correctable(
                    ruleId,
                    "Id",
                    ErrorType.MeasureOver,
                    "Comments",
                    filter,
                    controlName,
                    viewName,
                    Injector.Resolve<StringLength>(Injector.IsParameter(1, "min"), Injector.IsParameter(4000, "max"))
                ));
        }
    }
}
