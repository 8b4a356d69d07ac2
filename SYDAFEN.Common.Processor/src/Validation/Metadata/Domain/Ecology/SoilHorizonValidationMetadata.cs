/*
 * Requires each soil horizon to carry a designation for NFI/VRI visits, QA included. A failure is
 * reported as BR3203 under the Soil Sample and Soil Horizon headings.
 */
namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Metadata.Ecology;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Processor.Validation.Rule.Required;
    using SYDAFEN.Common.Utility.DependencyInjection;

    /// <summary> Validation metadata for the <see cref="SoilHorizon" /> entity. </summary>
    public class SoilHorizonValidationMetadata : ValidationMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SoilHorizonValidationMetadata"/> class.
        /// </summary>
        public SoilHorizonValidationMetadata()
            : base(typeof(SoilHorizon))
        {
            var metadata = new SoilHorizonMetadata();

            // Because allowEmptyStrings is false, an empty designation string does not count as a
            // value.
            Add(PropertyValidation.Correctable("BR3203", ErrorType.Uncorrectable, metadata.Designation, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Horizon", Injector.Resolve<RequiredString>(Injector.IsParameter(false, "allowEmptyStrings"))));
        }
    }
}
