/*
 * Registers three error-level checks on a surface substrate record, all filed under the Surface
 * Substrate screen and section and filtered by SurfaceSubstrateIncludeQa. Limit and SubstrateType
 * are validated against lookup sources named by string literals rather than taken from view
 * metadata. StationNumber is validated against an integer range of 0 to 99.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class SurfaceSubstrateValidationMetadata : ValidationMetadata
    {
        #region Constructors

        public SurfaceSubstrateValidationMetadata()
            : base(typeof(SurfaceSubstrate))
        {
            var surfaceSubstrateMetadata = new SurfaceSubstrateMetadata();


            // Limit uses NullableCodeValid while SubstrateType uses CodeValid, so the two code
            // fields are checked by different rule types against the SubstrateLimit and
            // SubstrateType sources.
            Add(PropertyValidation.Correctable("BR3157", ErrorType.Error, surfaceSubstrateMetadata.Limit,
                SYDAFEN.Common.Domain.Core.SiteVisitFilter.SurfaceSubstrateIncludeQa, "Surface Substrate", "Surface Substrate",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("SubstrateLimit", "lookupSource"))));

            Add(PropertyValidation.Correctable("BR3159", ErrorType.Error, surfaceSubstrateMetadata.SubstrateType,
                SYDAFEN.Common.Domain.Core.SiteVisitFilter.SurfaceSubstrateIncludeQa, "Surface Substrate", "Surface Substrate",
                Injector.Resolve<CodeValid>(Injector.IsParameter("SubstrateType", "lookupSource"))));

            // 0 and 99 are the bounds handed to IntRange, and the property's Name goes in as name.
            Add(PropertyValidation.Correctable("BR3158", ErrorType.Error, surfaceSubstrateMetadata.StationNumber,
                SYDAFEN.Common.Domain.Core.SiteVisitFilter.SurfaceSubstrateIncludeQa, "Surface Substrate", "Surface Substrate",
                Injector.Resolve<IntRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(99, "max"), Injector.IsParameter(surfaceSubstrateMetadata.StationNumber.Name, "name"))));
        }

        #endregion
    }
}
