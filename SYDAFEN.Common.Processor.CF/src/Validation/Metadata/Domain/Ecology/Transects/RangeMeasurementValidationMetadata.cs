/*
 * Declares validation metadata for RangeMeasurement. Through CommentedValidationMetadata it gets
 * the Comments length rule as BR3101. It then adds a plot-segment rule and two instance rules that
 * each check a collected value together with its weight.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class RangeMeasurementValidationMetadata : CommentedValidationMetadata
    {
        /// <summary>
        /// The base call registers BR3101 under NfiVriIncludeQa. The rules added in this body all
        /// use VriIncludeQa instead.
        /// </summary>
        public RangeMeasurementValidationMetadata() : base(typeof(RangeMeasurement), "BR3101", SiteVisitFilter.NfiVriIncludeQa)
        {
            var metadata = new RangeMeasurementMetadata();

            Add(PropertyValidation.Correctable("BR3104", ErrorType.Warning, metadata.PlotSegment, SiteVisitFilter.VriIncludeQa, "Range Neasurement Vri", Injector.Resolve<TransectPlotSegmentRequired>()));

            // Instance rules receive both properties, so the forbs and graminoid checks can
            // compare the collected value with its weight.
            Add(InstanceValidation.Correctable("BR3102", ErrorType.Warning, new PropertyMetadata[] { metadata.ForbsCollected, metadata.ForbsWeight }, SiteVisitFilter.VriIncludeQa, "Range Neasurement Vri", Injector.Resolve<RangeMeasurementForbsCollectedValid>()));
            Add(InstanceValidation.Correctable("BR3103", ErrorType.Warning, new PropertyMetadata[] { metadata.GraminoidsCollected, metadata.GraminoidsWeight }, SiteVisitFilter.VriIncludeQa, "Range Neasurement Vri", Injector.Resolve<RangeMeasurementGraminoidsCollectedValid>()));
        }
    }
}
