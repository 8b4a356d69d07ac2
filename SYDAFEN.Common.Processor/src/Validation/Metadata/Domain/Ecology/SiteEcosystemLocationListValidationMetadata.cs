namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Metadata.Ecology;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.Validation.Rule;
    using SYDAFEN.Common.Processor.Validation.Rule.Code;
    using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
    using SYDAFEN.Common.Processor.Validation.Rule.Required;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary> Validation metadata for the <see cref="SiteEcosystemLocation" /> entity. </summary>
    public class SiteEcosystemLocationListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SiteEcosystemLocationListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SiteEcosystemLocation>))
        {
        }
    }
}
