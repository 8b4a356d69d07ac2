/*
 * Base for metadata whose class has a comment. Its constructor registers one uncorrectable Warning
 * rule, under the given ruleId and filter, that checks "Comments" (with "Id" also passed) through
 * NullableStringLength with a maximum of 4000; the rule is kept only if the base Add finds that
 * its filter matches.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class CommentedValidationMetadata : ValidationMetadata
    {
        protected CommentedValidationMetadata(Type classType, String ruleId, SiteVisitFilter filter) : base(classType)
        {
            Add(PropertyValidation.Uncorrectable(
                    ruleId,
                    "Id",
                    ErrorType.Warning,
                    "Comments",
                    filter,
                    Injector.Resolve<NullableStringLength>(Injector.IsParameter(4000, "max"))
                ));
        }
    }
}
