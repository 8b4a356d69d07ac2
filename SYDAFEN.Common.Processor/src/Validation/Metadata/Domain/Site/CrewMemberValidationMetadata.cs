using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <see cref="CrewMember"/>
    /// </summary>
    /// <seealso cref="BaseDataValidationMetadata" />
    public class CrewMemberValidationMetadata : BaseDataValidationMetadata
    {
        /// <summary>
        /// initializes a new instance of the <see cref="CrewMemberValidationMetadata"/>
        /// </summary>
        public CrewMemberValidationMetadata() : base(typeof(CrewMember))
        {
        }
    }
}
