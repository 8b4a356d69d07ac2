/*
 * Attaches one warning-level code check to a RangeMicroPlot: ForageDegree is checked against the
 * HerbaceousForageDegree lookup source, only under the NfiIncludeQa filter.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="RangeMicroPlot"/> class.
    /// </summary>
    public class RangeMicroPlotValidationMetadata
        : Core.ValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RangeMicroPlotValidationMetadata()
            : base(typeof(RangeMicroPlot))
        {
            var _viewMetadata = new RangeMicroPlotMetadata();

            // NullableCodeValid is the nullable variant, unlike the CodeValid used for DecayClass
            // and SubstrateType, so an empty ForageDegree is left to that rule to judge rather
            // than being required here.
            Add(
                PropertyValidation.Correctable(
                    "BR3105",
                    ErrorType.Warning,
                    _viewMetadata.ForageDegree,
                    SiteVisitFilter.NfiIncludeQa,
                    "Range Neasurement Nfi",
                    "Range Microplots List",
                    Injector.Resolve<NullableCodeValid>(
                        Injector.IsParameter("HerbaceousForageDegree", "lookupSource"))));
        }
    }
}
