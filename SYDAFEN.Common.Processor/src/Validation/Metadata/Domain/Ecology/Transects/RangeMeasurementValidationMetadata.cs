/*
 * Registers the save-blocking checks for a RangeMeasurement: a required plot segment, and two
 * instance checks that each pair a collected flag with its weight. The base receives the class
 * type, the code BR3101 and the NfiVriIncludeQa filter, while each rule added below carries
 * SiteVisitFilter.VriIncludeQa. Every rule is resolved through the Injector, so the checking logic
 * lives in the rule classes and not here.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the RangeMeasurement class.
    /// </summary>
    public class RangeMeasurementValidationMetadata
        : Core.CommentedValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RangeMeasurementValidationMetadata()
            : base(typeof(RangeMeasurement), "BR3101", SiteVisitFilter.NfiVriIncludeQa)
        {
            // One metadata instance supplies the PropertyMetadata for all three registrations.
            var _viewMetadata = new RangeMeasurementMetadata();

            // BR3104 ties TransectPlotSegmentRequired to PlotSegment alone, and the rule is
            // resolved with no parameters.
            Add(
                PropertyValidation.Correctable(
                    "BR3104",
                    ErrorType.CannotSave,
                    _viewMetadata.PlotSegment,
                    SiteVisitFilter.VriIncludeQa,
                    "Range Neasurement Vri",
                    Injector.Resolve<TransectPlotSegmentRequired>()));

            // BR3102 validates the whole instance rather than one property, and the array names
            // ForbsCollected and ForbsWeight as the properties the result is tied to.
            Add(
                InstanceValidation.Correctable(
                    "BR3102",
                    ErrorType.CannotSave,
                    new PropertyMetadata[]
                    {
                        _viewMetadata.ForbsCollected,
                        _viewMetadata.ForbsWeight
                    },
                    SiteVisitFilter.VriIncludeQa,
                    "Range Neasurement Vri",
                    Injector.Resolve<RangeMeasurementForbsCollectedValid>()));

            // BR3103 follows the BR3102 pattern for the graminoid pair, using its own rule class.
            Add(
                InstanceValidation.Correctable(
                    "BR3103",
                    ErrorType.CannotSave,
                    new PropertyMetadata[]
                    {
                        _viewMetadata.GraminoidsCollected,
                        _viewMetadata.GraminoidsWeight
                    },
                    SiteVisitFilter.VriIncludeQa,
                    "Range Neasurement Vri",
                    Injector.Resolve<RangeMeasurementGraminoidsCollectedValid>()));
        }
    }
}
