/*
 * Adds three save-blocking property checks to a SurfaceSubstrate, all under the
 * SurfaceSubstrateIncludeQa filter and all labelled Surface Substrate twice. Limit is checked
 * against the SubstrateLimit lookup with the nullable code rule, SubstrateType against the
 * SubstrateType lookup with the non-nullable CodeValid, and StationNumber with IntRange bounded by
 * 0 and 99. A station number such as 150 lies outside those bounds and yields a CannotSave error.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="SurfaceSubstrate"/> class.
    /// </summary>
    public class SurfaceSubstrateValidationMetadata
        : Core.ValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SurfaceSubstrateValidationMetadata()
            : base(typeof(SurfaceSubstrate))
        {
            // The StationNumber range rule receives the property's own Name as its name parameter,
            // so a rename in SurfaceSubstrateMetadata carries through to the rule without editing
            // this file.
            var _viewMetadata = new SurfaceSubstrateMetadata();

            // BR3157
            Add(
                PropertyValidation.Correctable(
                    "BR3157",
                    ErrorType.CannotSave,
                    _viewMetadata.Limit,
                    SiteVisitFilter.SurfaceSubstrateIncludeQa,
                    "Surface Substrate",
                    "Surface Substrate",
                    Injector.Resolve<NullableCodeValid>(
                        Injector.IsParameter("SubstrateLimit", "lookupSource"))));

            // BR3159
            Add(
                PropertyValidation.Correctable(
                    "BR3159",
                    ErrorType.CannotSave,
                    _viewMetadata.SubstrateType,
                    SiteVisitFilter.SurfaceSubstrateIncludeQa,
                    "Surface Substrate",
                    "Surface Substrate",
                    Injector.Resolve<CodeValid>(
                        Injector.IsParameter("SubstrateType", "lookupSource"))));

            // BR3158
            Add(
                PropertyValidation.Correctable(
                    "BR3158",
                    ErrorType.CannotSave,
                    _viewMetadata.StationNumber,
                    SiteVisitFilter.SurfaceSubstrateIncludeQa,
                    "Surface Substrate",
                    "Surface Substrate",
                    Injector.Resolve<IntRange>(
                        Injector.IsParameter(0, "min"),
                        Injector.IsParameter(99, "max"),
                        Injector.IsParameter(_viewMetadata.StationNumber.Name, "name"))));
        }
    }
}
