/*
 * Registers comment-length validation for any validated type that derives from this class.
 * Subclasses pass the rule id and site-visit filter, and the Comments rule is keyed on the Id
 * property.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Utility.DependencyInjection;
using System;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class CommentedValidationMetadata : ValidationMetadata
    {
        /// <summary>
        /// Runs before a subclass constructor body, so the Comments rule is added ahead of any
        /// rules the subclass adds, using the subclass's rule id.
        /// </summary>
        protected CommentedValidationMetadata(Type classType, string ruleId, SiteVisitFilter filter) : base(classType)
        {
            Add(PropertyValidation.Uncorrectable(ruleId, "Id", ErrorType.Error, "Comments", filter,
                Injector.Resolve<NullableStringLength>(Injector.IsParameter(4000, "max"))));
        }
    }
}
