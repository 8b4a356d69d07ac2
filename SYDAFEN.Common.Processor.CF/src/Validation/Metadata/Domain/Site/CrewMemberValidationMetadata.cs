/*
 * Declares validation metadata for CrewMember that registers no rules of its own, so any checks
 * come from BaseDataValidationMetadata given the CrewMember type.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    public class CrewMemberValidationMetadata : BaseDataValidationMetadata
    {
        public CrewMemberValidationMetadata() : base(typeof(SYDAFEN.Common.Domain.Data.CrewMember))
        {

        }
    }
}
