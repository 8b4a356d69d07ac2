/*
 * Checks an ocular layer's code and the percentages of its tree species entries. The code check is
 * a CodeValid instance adjusted before registration. The two species-percent rules run at layer
 * level, report against the species entry's SpeciesPercent descriptor, and both pass BR069, the
 * per-entry range warning, as their trailing identifier.
 */
namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Metadata.GroundCall;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Processor.Validation.Rule.Code;
    using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
    using SYDAFEN.Common.Utility.DependencyInjection;

    /// <summary> Validation metadata for the <see cref="OcularLayer" /> entity. </summary>
    public class OcularLayerValidationMetadata : ValidationMetadata
    {
        /// <summary> The constructor. </summary>
        public OcularLayerValidationMetadata() : base(typeof(OcularLayer))
        {
            var metadata = new LayerMetadata();
            var treeSpeciesMetadata = new LayerTreeSpeciesMetadata();
            // The lookup source comes from the Code descriptor. IncludeExcludedCodes is then set
            // on this resolved instance, which is the same object handed to BR068 below.
            var codeValid = Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.Code.LookupSource, "lookupSource"));
            codeValid.IncludeExcludedCodes = true;

            Add(PropertyValidation.Correctable("BR068", ErrorType.Correctable, metadata.Code, SiteVisitFilter.GroundCall, "Ground Call Ecology", codeValid));

            // BR019 and BR022 are layer-level rules, so each can see all of the layer's species
            // entries at once. The species metadata only supplies the field to report against.
            Add(InstanceValidation.Correctable("BR019", ErrorType.Correctable, treeSpeciesMetadata.SpeciesPercent, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<LayerOcularTreeSpeciesSumPercentValid>(), "BR069"));

            // BR022 is Uncorrectable, whereas BR019 on the same field is Correctable, so the two
            // rules on species percent differ in severity.
            Add(InstanceValidation.Correctable("BR022", ErrorType.Uncorrectable, treeSpeciesMetadata.SpeciesPercent, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<LayerFirstOcularTreeSpeciesPercentRangeValid>(), "BR069"));
        }
    }
}
