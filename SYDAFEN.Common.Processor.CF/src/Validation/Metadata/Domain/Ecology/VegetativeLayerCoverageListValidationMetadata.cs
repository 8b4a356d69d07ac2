/*
 * Binds list validation metadata to tracked collections of VegetativeLayerCoverage; the
 * constructor passes only the collection type to ListValidationMetadata and registers no
 * validations itself.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class VegetativeLayerCoverageListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// Takes no arguments, so the validated type is fixed at construction.
        /// </summary>
        public VegetativeLayerCoverageListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<VegetativeLayerCoverage>))
        {
        }
    }
}
