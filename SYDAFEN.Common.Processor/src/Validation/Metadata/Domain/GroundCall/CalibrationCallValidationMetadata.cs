/*
 * Builds the ground-call validation set for a calibration call. It covers cover percentages, shrub
 * height, ecology codes, summary totals, the tree-plot requirement and the call identifier.
 * Descriptors come from the entity's own metadata, plus plot cluster and ocular layer view-model
 * metadata for the two rules reported on those screens. Some fields get paired checks: a hard
 * Uncorrectable limit and a softer Warning threshold, where the warning names the hard rule's
 * identifier as its trailing argument.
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
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
    using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
    using SYDAFEN.Common.Processor.Validation.Rule.Range;
    using SYDAFEN.Common.Processor.Validation.Rule.Required;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.ViewModel.Metadata.GroundCall;
    using SYDAFEN.Common.ViewModel.Metadata.Site;

    /// <summary> Validation metadata for the <see cref="CalibrationCall" /> entity. </summary>
    public class CalibrationCallValidationMetadata : ValidationMetadata
    {
        /// <summary> The constructor. </summary>
        public CalibrationCallValidationMetadata() : base(typeof(CalibrationCall))
        {
            var metadata = new CalibrationCallMetadata();
            // These view-model descriptors are used only by BR018 and BR077. As a result, those
            // failures point at plot cluster and ocular layer fields instead of CalibrationCall
            // fields.
            var plotClusterMetadata = new PlotClusterVmMetadata();
            var metadataOcularLayerMetadata = new OcularLayerVmMetadata();

            // Only the lower bound of 0 is supplied. The name argument comes from the descriptor,
            // so each rule carries the property's own name; BR015 and BR024 below do the same.
            Add(PropertyValidation.Correctable("BR008", ErrorType.Uncorrectable, metadata.BryoidCoverPercent, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.BryoidCoverPercent.Name, "name"))));
            Add(PropertyValidation.Correctable("BR015", ErrorType.Uncorrectable, metadata.HerbCoverPercent, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.HerbCoverPercent.Name, "name"))));
            Add(PropertyValidation.Correctable("BR024", ErrorType.Uncorrectable, metadata.ShrubCrownClosurePercent, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.ShrubCrownClosurePercent.Name, "name"))));
            // BR024.1 and BR024.2 list the same two fields in opposite order and resolve different
            // rule types. Each direction of the cover/height pairing is therefore checked and
            // reported as its own warning.
            Add(InstanceValidation.Correctable("BR024.1", ErrorType.Warning, new[] { metadata.ShrubCrownClosurePercent, metadata.ShrubHeight }, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CalibrationCallShrubCoverNeedsHeight>()));
            Add(InstanceValidation.Correctable("BR024.2", ErrorType.Warning, new[] { metadata.ShrubHeight, metadata.ShrubCrownClosurePercent }, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CalibrationCallShrubHeightNeedsCover>()));
            // Sets a hard range of 0 to 15 for shrub height, and BR025 below warns above 10. For
            // example, 12 passes this rule but trips BR025, while 16 fails both.
            Add(PropertyValidation.Correctable("BR3021", ErrorType.Uncorrectable, metadata.ShrubHeight, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullableFloatRange>(Injector.IsParameter(0F, "min"), Injector.IsParameter(15F, "max"), Injector.IsParameter(metadata.ShrubHeight.Name, "name"))));
            // This field and SoilMoistureRegime use NullableCodeValid, whereas SitePositionMeso
            // and SoilNutrientRegime use CodeValid. In every case the lookup source is read from
            // the field's descriptor.
            Add(PropertyValidation.Correctable("BR3016", ErrorType.Uncorrectable, metadata.HerbCoverType, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(metadata.HerbCoverType.LookupSource, "lookupSource"))));

            Add(PropertyValidation.Correctable("BR1011", ErrorType.Uncorrectable, metadata.SitePositionMeso, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.SitePositionMeso.LookupSource, "lookupSource"))));
            // BR175 is the only registration in this constructor with Correctable severity.
            Add(PropertyValidation.Correctable("BR175", ErrorType.Correctable, metadata.SoilMoistureRegime, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(metadata.SoilMoistureRegime.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR1013", ErrorType.Uncorrectable, metadata.SoilNutrientRegime, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.SoilNutrientRegime.LookupSource, "lookupSource"))));
            // All three cover percentages go to one instance rule together, and any failure there
            // is only a Warning.
            Add(InstanceValidation.Correctable("BR1014", ErrorType.Warning, new[] { metadata.ShrubCrownClosurePercent, metadata.HerbCoverPercent, metadata.BryoidCoverPercent }, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CalibrationCallSumOfCoverPercentsValid>()));
            // BR115 and BR116 resolve the same rule type over basal area and density, one with
            // isVariableRadius true and one with it false. Each setting of the flag is therefore
            // checked as a separate warning.
            Add(InstanceValidation.Correctable("BR115", ErrorType.Warning, new[] { metadata.TotalBasalArea, metadata.TotalDensity }, SiteVisitFilter.GroundCall, "Ground Call Summary", Injector.Resolve<CalibrationCallAvgDbh>(Injector.IsParameter(true, "isVariableRadius"))));
            Add(InstanceValidation.Correctable("BR116", ErrorType.Warning, new[] { metadata.TotalBasalArea, metadata.TotalDensity }, SiteVisitFilter.GroundCall, "Ground Call Summary", Injector.Resolve<CalibrationCallAvgDbh>(Injector.IsParameter(false, "isVariableRadius"))));
            // Only DeadStemsPerHectare is listed as the concerned field, but the rule is
            // registered at instance level and receives the whole call.
            Add(InstanceValidation.Correctable("BR012", ErrorType.Warning, metadata.DeadStemsPerHectare, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<IfHasSnagsShouldHaveADeadLayer>()));
            // TotalDensity has a hard maximum of 50000 here and a 10000 warning in BR013, which is
            // tied to BR014. A density of 20000 only warns, while 60000 exceeds both limits.
            Add(PropertyValidation.Correctable("BR014", ErrorType.Uncorrectable, metadata.TotalDensity, SiteVisitFilter.GroundCall, "Ground Call Summary", Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(50000, "max"))));
            Add(PropertyValidation.Correctable("BR013", ErrorType.Warning, metadata.TotalDensity, SiteVisitFilter.GroundCall, "Ground Call Summary", Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(10000, "max")), "BR014"));

            Add(PropertyValidation.Correctable("BR025", ErrorType.Warning, metadata.ShrubHeight, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullableFloatMaximum>(Injector.IsParameter(10F, "max")), "BR3021"));

            // This rule is reported against the plot cluster view-model's PlotNumber under Plot
            // Cluster Ground Call.
            Add(InstanceValidation.Correctable("BR018", ErrorType.Uncorrectable, plotClusterMetadata.PlotNumber, SiteVisitFilter.GroundCall, "Plot Cluster Ground Call", Injector.Resolve<CalibrationCallMustHaveATreePlot>()));
            // This rule is reported through the ocular layer view-model's SpeciesPercent1 and
            // carries both the Ground Call Summary and Ground Call Ocular Layers labels.
            Add(InstanceValidation.Correctable("BR077", ErrorType.Uncorrectable, metadataOcularLayerMetadata.SpeciesPercent1, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<LayerOcularTreeSpeciesPercentIncreasing>()));

            // Unlike every other registration in this constructor, this one uses
            // PropertyValidation.Uncorrectable and gives no section label. Because
            // allowEmptyStrings is false, an empty identifier does not count as a value.
            Add(PropertyValidation.Uncorrectable("BR009", ErrorType.Uncorrectable, metadata.CallIdentifier, SiteVisitFilter.GroundCall, Injector.Resolve<RequiredString>(Injector.IsParameter(false, "allowEmptyStrings"))));
        }
    }
}
