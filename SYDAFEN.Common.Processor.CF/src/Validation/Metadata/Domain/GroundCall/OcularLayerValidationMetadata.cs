/*
 * Declares validation metadata for OcularLayer under the GroundCall filter. The layer code is
 * checked against its lookup with excluded codes accepted. The tree-species percentages get a sum
 * check as a warning and a first-species range check as an error.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    public class OcularLayerValidationMetadata : SYDAFEN.Common.Processor.Validation.Metadata.Core.ValidationMetadata
    {
        public OcularLayerValidationMetadata() : base(typeof(OcularLayer))
        {
            var layerMetadata = new LayerMetadata();
            var treeSpeciesMetadata = new LayerTreeSpeciesMetadata();

            // The lookup source comes from the layer Code metadata. IncludeExcludedCodes is set on
            // this resolved instance before it is handed to the BR068 rule.
            var lifeForm = Injector.Resolve<CodeValid>(Injector.IsParameter(layerMetadata.Code.LookupSource, "lookupSource"));
            lifeForm.IncludeExcludedCodes = true;

            Add(PropertyValidation.Correctable("BR068", ErrorType.Warning, layerMetadata.Code, SiteVisitFilter.GroundCall, "Ground Call Ecology", lifeForm));

            // BR019 and BR022 both target SpeciesPercent with the same two labels and "BR069".
            // They differ in their rule class and in severity: the sum check is a Warning, the
            // first-species range check an Error.
            Add(InstanceValidation.Correctable("BR019", ErrorType.Warning, treeSpeciesMetadata.SpeciesPercent, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<LayerOcularTreeSpeciesSumPercentValid>(), "BR069"));
            Add(InstanceValidation.Correctable("BR022", ErrorType.Error, treeSpeciesMetadata.SpeciesPercent, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<LayerFirstOcularTreeSpeciesPercentRangeValid>(), "BR069"));
        }
    }
}
