using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <see cref="SiteNavigation"/>
    /// </summary>
    public class SiteNavigationValidationMetadata : ValidationMetadata
    {
        /// <summary>
        /// initializes a new instance of the <see cref="SiteNavigationValidationMetadata"/>
        /// </summary>
        public SiteNavigationValidationMetadata()
            : base(typeof(SiteNavigation))
        {
        }
    }
}
