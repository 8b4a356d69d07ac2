/*
 * Attaches one instance-level rule to a site ecosystem location. BR155 checks the site series
 * percentage through a dedicated range rule and is reported as Correctable under Site
 * Classification for NFI/VRI visits, QA included.
 */
namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Metadata.Ecology;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Processor.Validation.Rule;
    using SYDAFEN.Common.Processor.Validation.Rule.Code;
    using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
    using SYDAFEN.Common.Processor.Validation.Rule.Range;
    using SYDAFEN.Common.Processor.Validation.Rule.Required;
    using SYDAFEN.Common.Utility.DependencyInjection;

    /// <summary> Validation metadata for the <see cref="SiteEcosystemLocation" /> entity. </summary>
    public class SiteEcosystemLocationValidationMetadata : ValidationMetadata
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SiteEcosystemLocationValidationMetadata()
            : base(typeof(SiteEcosystemLocation))
        {
            var metadata = new SiteEcosystemLocationMetadata();

            // As an instance rule it is given the whole entity rather than a single value. It
            // lists both the percentage and the site description location as the fields it
            // concerns.
            Add(InstanceValidation.Correctable("BR155", ErrorType.Correctable, new[] { metadata.SiteSeriesPercentage, metadata.SiteDescriptionLocation }, SiteVisitFilter.NfiVriIncludeQa, "Site Classification", Injector.Resolve<RangeMeasurementSiteSeriesPercentageValid>()));
        }
    }
}
