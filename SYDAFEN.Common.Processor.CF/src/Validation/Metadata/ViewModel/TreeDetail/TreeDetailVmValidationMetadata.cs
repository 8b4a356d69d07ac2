/*
 * Builds the validation rule set for the tree-detail view model (TreeDetailVm); all of the work
 * happens in one constructor. A single TreeDetailsViewMetadata instance supplies the controls, and
 * each Add call registers one rule. A registration holds a rule code, a severity, the controls or
 * property names involved, a site-visit filter, text labels, and a rule object resolved from
 * Injector. Some rule objects get named constructor arguments through Injector.IsParameter, such
 * as numeric bounds or a lookup source. The BR231 and BR065.7 registrations, and the label for
 * BR275, depend on the site purpose at construction time.
 */
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Psp;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    /// <summary>
    /// Every rule is added in the constructor through the inherited Add method, so the contents of
    /// an instance are fixed once it is built; adding or removing a rule means editing the
    /// constructor.
    /// </summary>
    public class TreeDetailVmValidationMetadata : CommentedValidationMetadata
    {
        /// <summary>
        /// The base call binds this metadata to TreeDetailVm with its own code BR3175 and
        /// SiteVisitFilter.All. dataGlobal is read only during construction, so a later change to
        /// its SitePurpose does not switch which BR231 or BR065.7 variant is registered.
        /// </summary>
        public TreeDetailVmValidationMetadata(IDataGlobal dataGlobal) : base(typeof (SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm), "BR3175", SiteVisitFilter.All)
        {
            // Every registration below reads its control descriptors from this one instance, so
            // the controls named in different rules come from the same metadata source.
            var viewMetadata = new TreeDetailsViewMetadata();

            // An instance-level rule takes an array of controls, here TotalHeight and
            // MicroscopeAge. The array is followed by the visit filter (ground call only), two
            // label strings and the rule object. Each rule object is created by Injector.Resolve
            // during construction.
            Add(InstanceValidation.Correctable("BR3185", ErrorType.Error, new ControlMetadata[] { viewMetadata.TotalHeight, viewMetadata.MicroscopeAge }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<AgeShouldHaveHeight>()));

            // Severity is set per registration. This one is a Warning, while BR3185 above is an
            // Error, and it ties Azimuth to Number under the same ground-call filter.
            Add(InstanceValidation.Correctable("BR3030", ErrorType.Warning,
                new ControlMetadata[] { viewMetadata.Azimuth, viewMetadata.Number }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<Number90SMustHaveAzimuth>()));

            // This property-level registration targets the single Layer control. CodeValid
            // receives Layer.LookupSource as its lookupSource argument, so the codes it accepts
            // follow the control's own lookup source. The trailing "BR3001" is an extra code
            // passed to this registration; no rule with that code is added in this constructor.
            Add(PropertyValidation.Correctable("BR3174", ErrorType.Warning, viewMetadata.Layer, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<CodeValid>(Injector.IsParameter(viewMetadata.Layer.LookupSource, "lookupSource")), "BR3001"));

            // BR1020 and BR1021 below use the same two controls and the same ground-call filter
            // and differ only in the rule type resolved. Each keeps its own code and Error
            // severity.
            Add(InstanceValidation.Correctable("BR1020", ErrorType.Error,
                new ControlMetadata[] { viewMetadata.TotalAge, viewMetadata.TotalHeight }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<AgeGreaterThan300HeightLessThan20ValidSoilRegime>()));

            Add(InstanceValidation.Correctable("BR1021", ErrorType.Error,
                new ControlMetadata[] { viewMetadata.TotalAge, viewMetadata.TotalHeight }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<AgeLessThan60HeightGreaterThan40ValidSoilRegime>()));

            // MeasurementAnomaly is listed with Diameter and TotalAge, so this warning is
            // associated with the anomaly control as well as the measured values.
            Add(InstanceValidation.Correctable("BR1022", ErrorType.Warning,
                new ControlMetadata[] { viewMetadata.Diameter, viewMetadata.TotalAge, viewMetadata.MeasurementAnomaly }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<AgeMustHaveDbh>()));



            // BR695 and BR560 use SiteVisitFilter.Psp, whereas BR607 and BR664 further down use
            // PspIncludeQa. The two groups are filtered by different constants and should not be
            // merged without checking those filters.
            Add(InstanceValidation.Correctable("BR695", ErrorType.Error,
                new ControlMetadata[] { viewMetadata.TotalHeight, viewMetadata.HeightSource, viewMetadata.CrownClass }, SiteVisitFilter.Psp, "Tree Details List", "Tree Details",
                Injector.Resolve<PspRemeasureEstHeightVspPrevHeight>()));

            // Only Diameter and MeasurementAnomaly are attached to this PSP new-tree diameter
            // rule.
            Add(InstanceValidation.Correctable("BR560", ErrorType.Error, new ControlMetadata[] { viewMetadata.Diameter, viewMetadata.MeasurementAnomaly }, SiteVisitFilter.Psp, "Tree Details List", "Tree Details",
                Injector.Resolve<PspRemeasureNewTreeDbh>()));

            // NotNullNotDefaultInt is resolved with no arguments and applied to the tree Number
            // under AllIncludeQa. BR183 near the end adds a second, instance-level rule on the
            // same control.
            Add(PropertyValidation.Correctable("BR3184", ErrorType.Warning, viewMetadata.Number, SiteVisitFilter.AllIncludeQa,
                "Tree Details List", "Tree Details",
                Injector.Resolve<NotNullNotDefaultInt>()));

            // Diameter is range-checked with min 2 and max 999 passed as named arguments, plus the
            // control's Name for the rule to use. A diameter of 1.5 falls below the lower bound
            // and 1000 above the upper bound. Whether the ends are inclusive is decided inside
            // NullableFloatRange.
            Add(PropertyValidation.Correctable("BR607", ErrorType.Warning, viewMetadata.Diameter, SiteVisitFilter.PspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<NullableFloatRange>(Injector.IsParameter(2f, "min"),
                    Injector.IsParameter(999f, "max"), Injector.IsParameter(viewMetadata.Diameter.Name, "name"))));

            // SlopeDistance, Slope and Diameter are the inputs to this PSP stem-map check. BR199
            // further down uses the same three controls with a different rule type and the
            // CmiNfiIncludeQa filter.
            Add(InstanceValidation.Correctable("BR664", ErrorType.Error, new ControlMetadata[] { viewMetadata.SlopeDistance, viewMetadata.Slope, viewMetadata.Diameter }, SiteVisitFilter.PspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<PspStemMapWithinPlotRadius>()));

            // Here a single ControlMetadata is passed instead of an array, using the overload of
            // InstanceValidation.Correctable that takes one control.
            Add(InstanceValidation.Correctable("BR247", ErrorType.Error, viewMetadata.TotalHeight, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<HeightNotCollectedForTree>()));

            // The filter comes from HeightToLiveCrown.VisibilityFilter rather than a
            // SiteVisitFilter constant. The rule's visit scope therefore follows wherever that
            // control is shown, and changing the control's visibility changes this rule's scope
            // too.
            Add(InstanceValidation.Correctable("BR241", ErrorType.Warning, new ControlMetadata[] { viewMetadata.HeightToLiveCrown, viewMetadata.TreeExtantStance, viewMetadata.MeasurementAnomaly },
                viewMetadata.HeightToLiveCrown.VisibilityFilter, "Tree Details List", "Tree Details",
                Injector.Resolve<HtToLcRequiredForLiveStanding>()));

            // TotalAge is paired with Species, so this warning is linked to both the age value and
            // the species control.
            Add(InstanceValidation.Correctable("BR3182", ErrorType.Warning, new ControlMetadata[] { viewMetadata.TotalAge, viewMetadata.Species }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<MaxTotalAge>()));

            // BR233, BR236 and BR244 use SiteVisitFilter.All rather than an IncludeQa variant,
            // unlike most of the registrations around them.
            Add(InstanceValidation.Correctable("BR233", ErrorType.Error, new ControlMetadata[] { viewMetadata.Diameter, viewMetadata.TotalHeight, viewMetadata.Species, viewMetadata.IsBrokenTop }, SiteVisitFilter.All, "Tree Details List", "Tree Details",
                Injector.Resolve<DbhHeightRatioForSpecies>()));

            Add(InstanceValidation.Correctable("BR236", ErrorType.Warning, new ControlMetadata[] { viewMetadata.Diameter, viewMetadata.Species }, SiteVisitFilter.All, "Tree Details List", "Tree Details",
                Injector.Resolve<TreeMaxDiameter>()));

            // This overload takes one label, "Sample Tree", where most registrations pass two
            // strings. DiameterAtBoringHeight is linked with Diameter.
            Add(InstanceValidation.Correctable("BR238", ErrorType.Error, new ControlMetadata[] { viewMetadata.DiameterAtBoringHeight, viewMetadata.Diameter }, SiteVisitFilter.CmiNfiNvafVriIncludeQa, "Sample Tree",
                Injector.Resolve<MaxDiameterAtBoringHeight>()));

            // The long control list links the boring diameter to the measure code, every
            // sample-tree role flag, and both age fields. The trailing comma inside the array
            // initializer is legal C# and adds no element.
            Add(InstanceValidation.Correctable("BR238.1", ErrorType.Error, new ControlMetadata[] { viewMetadata.DiameterAtBoringHeight, viewMetadata.AgeMeasure, viewMetadata.IsTopHeightTree, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran, viewMetadata.MicroscopeAge, viewMetadata.BoringAge, }, SiteVisitFilter.CmiNfiNvafVriIncludeQa, "Sample Tree",
                Injector.Resolve<BoringDiameterVsMeasureCode>()));

            Add(InstanceValidation.Correctable("BR244", ErrorType.Warning, new ControlMetadata[] { viewMetadata.TotalHeight, viewMetadata.Species }, SiteVisitFilter.All, "Tree Details List", "Tree Details",
                Injector.Resolve<MaxHeight>()));

            // Azimuth is checked together with TaggingSectorNumber under CmiNfiNvafVriIncludeQa.
            // BR189 and BR189.1 later constrain the sector number on its own.
            Add(InstanceValidation.Correctable("BR636", ErrorType.Warning, new ControlMetadata[] { viewMetadata.Azimuth, viewMetadata.TaggingSectorNumber }, SiteVisitFilter.CmiNfiNvafVriIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<ValidAzimuthForSector>()));

            // BR231 is registered once under either branch. A ground-call site purpose gets
            // TreeDiameterRequiredGc with the GroundCall filter; any other purpose gets
            // TreeDiameterRequired with CmiNfiVriPspIncludeQa. The controls are the same in both
            // branches.
            if (dataGlobal.SitePurpose.IsGroundCall())
                Add(InstanceValidation.Correctable("BR231", ErrorType.Error, new ControlMetadata[] { viewMetadata.Diameter, viewMetadata.MeasurementAnomaly }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                    Injector.Resolve<TreeDiameterRequiredGc>()));
            else
                Add(InstanceValidation.Correctable("BR231", ErrorType.Error, new ControlMetadata[] { viewMetadata.Diameter, viewMetadata.MeasurementAnomaly }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                    Injector.Resolve<TreeDiameterRequired>()));

            // BR190.2, BR190 and BR190.1 form a group on plot distance and position, each with a
            // different filter. CmiNfiPspIncludeQa here leaves out VRI, which BR190 includes.
            Add(InstanceValidation.Correctable("BR190.2", ErrorType.Warning, new ControlMetadata[] { viewMetadata.Distance, viewMetadata.IsOutOfPlot, viewMetadata.MeasurementAnomaly }, SiteVisitFilter.CmiNfiPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<TreeOutOfFixedRadius>()));

            // Azimuth, SlopeDistance, Slope and IsOutOfPlot are all attached, so an issue is
            // linked to both the direction and the distance inputs. BR194 later passes "BR190" as
            // its trailing code.
            Add(InstanceValidation.Correctable("BR190", ErrorType.Warning, new ControlMetadata[] { viewMetadata.Azimuth, viewMetadata.SlopeDistance, viewMetadata.Slope, viewMetadata.IsOutOfPlot }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<BothAzimuthAndDistanceFromPlotCenterDefaultOrNotDefault>()));

            // GroundCallVriIncludeQa is the only filter in this constructor that combines ground
            // call and VRI. DistanceTarget is paired with SlopeDistance.
            Add(InstanceValidation.Correctable("BR190.1", ErrorType.Warning, new ControlMetadata[] { viewMetadata.DistanceTarget, viewMetadata.SlopeDistance }, SiteVisitFilter.GroundCallVriIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<VpDistanceNeedsTarget>()));

            // Restricted to VRI (with QA); distance is checked against the top-height, leading,
            // second and other sample-tree flags.
            Add(InstanceValidation.Correctable("BR197", ErrorType.Warning, new ControlMetadata[] { viewMetadata.Distance, viewMetadata.IsTopHeightTree, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree }, SiteVisitFilter.VriIncludeQa, "Sample Tree",
                Injector.Resolve<VriSampleTreeDistance>()));

            // A single control, AgeMeasure, under AllIncludeQa, using only the "Sample Tree"
            // label.
            Add(InstanceValidation.Correctable("BR065.6", ErrorType.Warning, viewMetadata.AgeMeasure, SiteVisitFilter.AllIncludeQa, "Sample Tree",
                Injector.Resolve<SampleTreePreviousMeasureCodeCheck>()));

            // The filter CmiNfiPspYsmIncludeQa includes YSM but not VRI, unlike the suitability
            // rules that follow.
            Add(InstanceValidation.Correctable("BR198", ErrorType.Warning, new ControlMetadata[] { viewMetadata.IsTopHeightTree, viewMetadata.Distance }, SiteVisitFilter.CmiNfiPspYsmIncludeQa, "Sample Tree",
                Injector.Resolve<TopHeightTreeDistance>()));

            // BR198.2, BR198.3 and BR198.4 use the same role flags and age fields and differ in
            // the suitability flag they lead with. BR198.4 also lists ResidualCode.
            Add(InstanceValidation.Correctable("BR198.2", ErrorType.Warning, new ControlMetadata[] { viewMetadata.IsSuitableForSite, viewMetadata.IsTopHeightTree, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran, viewMetadata.MicroscopeAge, viewMetadata.BoringAge },
                SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<SiteIndexSuitableRequired>()));

            Add(InstanceValidation.Correctable("BR198.3", ErrorType.Warning, new ControlMetadata[] { viewMetadata.IsSuitableForHeight, viewMetadata.IsTopHeightTree, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran, viewMetadata.MicroscopeAge, viewMetadata.BoringAge },
                SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<HeightSuitableRequired>()));

            Add(InstanceValidation.Correctable("BR198.4", ErrorType.Warning, new ControlMetadata[] { viewMetadata.IsSuitableForAge, viewMetadata.ResidualCode, viewMetadata.IsTopHeightTree, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran, viewMetadata.MicroscopeAge, viewMetadata.BoringAge,
            }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<AgeSuitableRequired>()));

            // The array is typed ButtonMetadata[], so each element here, ResidualCode and
            // IsSuitableForAge, must be a ButtonMetadata rather than any ControlMetadata.
            Add(InstanceValidation.Correctable("BR198.9", ErrorType.Warning, new ButtonMetadata[] { viewMetadata.ResidualCode, viewMetadata.IsSuitableForAge }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<AgeSuitableVsResidual>()));

            // All three suitability flags (site, age, height) are grouped in one ButtonMetadata
            // array for this cross-check.
            Add(InstanceValidation.Correctable("BR199.1", ErrorType.Warning, new ButtonMetadata[] { viewMetadata.IsSuitableForSite, viewMetadata.IsSuitableForAge, viewMetadata.IsSuitableForHeight }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<SiSuitableVsAgeHeightSuitable>()));

            // PSP-only (with QA). SlopeDistance and Slope are linked with the leading, second and
            // other sample-tree flags.
            Add(InstanceValidation.Correctable("BR065.5", ErrorType.Warning, new ControlMetadata[] { viewMetadata.SlopeDistance, viewMetadata.Slope, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree }, SiteVisitFilter.PspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<LsoWithin1128Radius>()));

            // CrownClass is checked against the sample-tree role flags, including extra and
            // veteran, for PSP visits.
            Add(InstanceValidation.Correctable("BR065.8", ErrorType.Warning, new ControlMetadata[] { viewMetadata.CrownClass, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran }, SiteVisitFilter.PspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<LsoVsCrownClass>()));

            // Both branches register BR065.7 with the same rule type, controls and filter. Only
            // the label differs: ground-call sites get "Tree Details List"/"Tree Details", and
            // other sites get "Sample Tree".
            if (dataGlobal.SitePurpose.IsGroundCall())
                Add(InstanceValidation.Correctable("BR065.7", ErrorType.Warning, new ControlMetadata[] { viewMetadata.AgeMeasure, viewMetadata.AgeCoreMissedYears }, SiteVisitFilter.CmiNfiVriPspGcIncludeQa, "Tree Details List", "Tree Details",
                    Injector.Resolve<MeasureCodeNopNeedsPith>()));
            else
                Add(InstanceValidation.Correctable("BR065.7", ErrorType.Warning, new ControlMetadata[] { viewMetadata.AgeMeasure, viewMetadata.AgeCoreMissedYears }, SiteVisitFilter.CmiNfiVriPspGcIncludeQa, "Sample Tree",
                    Injector.Resolve<MeasureCodeNopNeedsPith>()));

            // This registration lists the widest set of sample-tree controls: roles, suitability
            // flags, boring and measurement heights, age measure, ages, missed years and prorated
            // length. Its filter is CmiNfiVriPspIncludeQa.
            Add(InstanceValidation.Correctable("BR065.9", ErrorType.Warning, new ControlMetadata[] {viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsTopHeightTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsVeteran,
                viewMetadata.IsSuitableForSite, viewMetadata.IsSuitableForHeight, viewMetadata.IsSuitableForAge,
                viewMetadata.DiameterAtBoringHeight, viewMetadata.AgeMeasurementHeight,
                viewMetadata.AgeMeasure, viewMetadata.MicroscopeAge, viewMetadata.AgeCoreMissedYears, viewMetadata.ProratedLength,
                viewMetadata.BoringAge}, SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<SampleTreeNeedSampleData>()));

            // Links the top-height flag with Diameter, CrownClass and TreeExtantStance, under
            // CmiNfiVriPspIncludeQa.
            Add(InstanceValidation.Correctable("BR198.1", ErrorType.Warning, new ControlMetadata[] { viewMetadata.IsTopHeightTree, viewMetadata.Diameter, viewMetadata.CrownClass, viewMetadata.TreeExtantStance }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<TopHeightTreeCorrect>()));

            // BR198.5.1 and BR198.5 below both resolve MeasureCodeRequired, each through its own
            // Resolve call. The ground-call version attaches the age and role controls, while the
            // other attaches only AgeMeasure under CmiNfiVriPspIncludeQa.
            Add(InstanceValidation.Correctable("BR198.5.1", ErrorType.Warning, new ControlMetadata[] { viewMetadata.AgeMeasure, viewMetadata.MicroscopeAge, viewMetadata.BoringAge,
            viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<MeasureCodeRequired>()));

            Add(InstanceValidation.Correctable("BR198.5", ErrorType.Warning, viewMetadata.AgeMeasure, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<MeasureCodeRequired>()));

            // Collects every age-derivation input: measure code, microscope and boring ages, total
            // age, prorated length and ring count, and missed years.
            Add(InstanceValidation.Correctable("BR198.7", ErrorType.Warning, new ControlMetadata[] { viewMetadata.AgeMeasure, viewMetadata.MicroscopeAge, viewMetadata.BoringAge, viewMetadata.TotalAge, viewMetadata.ProratedLength,
                 viewMetadata.ProratedRingCount, viewMetadata.AgeCoreMissedYears }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<MeasureCodeNocPreVsAge>()));

            // The filter is CmiNfiVriYsmIncludeQa, which includes YSM and leaves out PSP.
            // BoringAge appears twice in the control list.
            Add(InstanceValidation.Correctable("BR198.6", ErrorType.Warning, new ControlMetadata[] { viewMetadata.BoringAge, viewMetadata.AgeMeasure, viewMetadata.IsTopHeightTree,
                viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree,
                viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran,
                viewMetadata.MicroscopeAge, viewMetadata.BoringAge }, SiteVisitFilter.CmiNfiVriYsmIncludeQa, "Sample Tree",
                Injector.Resolve<TotalAgeVsMeasureCode>()));

            // BoringAge is range-checked with min 0 and max 1000 and has Error severity. A value
            // of 1200 is outside the upper bound. Bounds are ints here, unlike the float bounds
            // used for Diameter.
            Add(PropertyValidation.Correctable("BR198.8", ErrorType.Error, viewMetadata.BoringAge, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<NullableIntRange>(Injector.IsParameter(0, "min"),
                    Injector.IsParameter(1000, "max"), Injector.IsParameter(viewMetadata.BoringAge.Name, "name"))));

            // BR267.1 and BR267 further down resolve the same OfficeBoredHeightAgeVsMeasureCode
            // with the same controls. They differ in code, filter (GroundCall versus
            // CmiLiteVriIncludeQa) and labels.
            Add(InstanceValidation.Correctable("BR267.1", ErrorType.Error, new ControlMetadata[] { viewMetadata.MicroscopeAge, viewMetadata.AgeMeasure }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<OfficeBoredHeightAgeVsMeasureCode>()));

            // The trailing "BR267.3" is the code of the next registration, which is the height
            // counterpart of this age check.
            Add(InstanceValidation.Correctable("BR267.2", ErrorType.Error, new ControlMetadata[] { viewMetadata.CrownClass, viewMetadata.MicroscopeAge }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<SampleTreeAgeCrownClassValid>(), "BR267.3"));

            // Pairs CrownClass with TotalHeight for ground call, while BR267.2 pairs it with
            // MicroscopeAge.
            Add(InstanceValidation.Correctable("BR267.3", ErrorType.Error, new ControlMetadata[] { viewMetadata.CrownClass, viewMetadata.TotalHeight }, SiteVisitFilter.GroundCall, "Tree Details List", "Tree Details",
                Injector.Resolve<SampleTreeHeightCrownClassValid>()));

            Add(InstanceValidation.Correctable("BR267", ErrorType.Error, new ControlMetadata[] { viewMetadata.MicroscopeAge, viewMetadata.AgeMeasure }, SiteVisitFilter.CmiLiteVriIncludeQa, "Sample Tree",
                Injector.Resolve<OfficeBoredHeightAgeVsMeasureCode>()));

            // BR065.3 and BR065.4 both start from ResidualCode. One compares it with the
            // sample-tree flags and the other with IsVeteran, under AllIncludeQa.
            Add(InstanceValidation.Correctable("BR065.3", ErrorType.Warning, new ControlMetadata[] { viewMetadata.ResidualCode, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree }, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<ResidualVsSampleTree>()));

            Add(InstanceValidation.Correctable("BR065.4", ErrorType.Warning, new ControlMetadata[] { viewMetadata.ResidualCode, viewMetadata.IsVeteran }, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<ResidualVsVeteranTree>()));

            // The rule type is a calculator over the species and sample-tree flags, and
            // IsOutOfPlot is included. The filter CmiNfiNvafVriPspIncludeQa is shared with
            // BR065.2.
            Add(InstanceValidation.Correctable("BR065.1", ErrorType.Error, new ControlMetadata[] { viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.Species, viewMetadata.IsOutOfPlot }, SiteVisitFilter.CmiNfiNvafVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<SampleTreeTypeVsLscCalculator>()));

            // VRI-only check that spans species, first damage agent, stance, plot status, crown
            // class, diameter and the leading and second species flags.
            Add(InstanceValidation.Correctable("BR100.4", ErrorType.Warning,
                new ControlMetadata[] { viewMetadata.Species, viewMetadata.DamageAgent0, viewMetadata.TreeExtantStance, viewMetadata.IsOutOfPlot, viewMetadata.CrownClass, viewMetadata.Diameter, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree }, SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<VriCorrectLeadingTreeInIpc>()));

            // Azimuth is included with the species and sample-tree flags, so the rule can relate
            // sample trees to direction from plot centre.
            Add(InstanceValidation.Correctable("BR065.2", ErrorType.Warning, new ControlMetadata[] { viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.Species, viewMetadata.Azimuth }, SiteVisitFilter.CmiNfiNvafVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<SampleTreeOneLsPerQuadrant>()));

            // The boring-height check uses the same role flags and age fields as several others,
            // starting with AgeMeasurementHeight and AgeMeasure.
            Add(InstanceValidation.Correctable("BR239", ErrorType.Warning, new ControlMetadata[] { viewMetadata.AgeMeasurementHeight, viewMetadata.AgeMeasure, viewMetadata.IsTopHeightTree, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran
                , viewMetadata.MicroscopeAge, viewMetadata.BoringAge }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Sample Tree",
                Injector.Resolve<BoringHeightLimit>()));
            
            // ReferenceTypeNotNull is applied to IsBrokenTop under CmiNfiVriYsmPspIncludeQa with
            // Error severity.
            Add(PropertyValidation.Correctable("BR228.1", ErrorType.Error, viewMetadata.IsBrokenTop, SiteVisitFilter.CmiNfiVriYsmPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<ReferenceTypeNotNull>()));

            // BR189 applies NotDefault to TaggingSectorNumber under CmiNfiIncludeQa. BR189.1 later
            // adds a 1 to 8 range check on the same control and filter.
            Add(PropertyValidation.Correctable("BR189", ErrorType.Error, viewMetadata.TaggingSectorNumber, SiteVisitFilter.CmiNfiIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<NotDefault>()));

            // The trailing "BR190" names the position rule registered earlier in this constructor.
            // Azimuth is linked here with TreeExtantStance.
            Add(InstanceValidation.Correctable("BR194", ErrorType.Warning,
                new ControlMetadata[] { viewMetadata.Azimuth, viewMetadata.TreeExtantStance }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<ValidAzimuthRequiredForTree>(), "BR190"));

            // This overload takes property names as strings instead of controls. TotalHeight and
            // IsBrokenTop come from the metadata's Property, while the log-assessment names are
            // literals, so renaming those view-model properties will not update these strings.
            Add(InstanceValidation.Correctable("BR089", ErrorType.Error, new string[] { viewMetadata.TotalHeight.Property, viewMetadata.IsBrokenTop.Property, "LogAssessments", "LogAssessmentLength0", "LogAssessmentLength1", "LogAssessmentLength2", "LogAssessmentLength3", "LogAssessmentLength4",
                "TotalHeight"}, SiteVisitFilter.NeedsLogAssessment, "Tree Details List", "Tree Details",
                Injector.Resolve<LogAssessmentLengthSumValid>()));

            // String-named properties again, covering the damage and log collections plus the
            // first damage agent, its severity rating and the measurement anomaly, scoped by
            // NeedsDamageAgent.
            Add(InstanceValidation.Correctable("BR039.4", ErrorType.Error, new string[] { "TreeDamages", "LogAssessments", "DamageAgent0", "SeverityRatingValue0", "MeasurementAnomaly" }, SiteVisitFilter.NeedsDamageAgent, "Tree Details List", "Tree Details",
                Injector.Resolve<TreeNeedsDamageAgents>()));

            // Lists all five damage-agent slots and all five log grade slots by literal name,
            // suffixes 0 to 4. Any change to the slot count has to be mirrored here by hand.
            Add(InstanceValidation.Correctable("BR093.2", ErrorType.Error, new string[]{ "TreeDamages", "LogAssessments", "MeasurementAnomaly", "DamageAgent0", "DamageAgent1", "DamageAgent2",
                 "DamageAgent3", "DamageAgent4", "LogAssessmentGrade0", "LogAssessmentGrade1", "LogAssessmentGrade2",
                "LogAssessmentGrade3", "LogAssessmentGrade4" }, SiteVisitFilter.NeedsLogAssessment, "Tree Details List", "Tree Details",
                Injector.Resolve<TreeNeedsLogAssessment>()));

            // This rule and BR039.5 and BR039.6 use the labels "Tree Details" and "Tree Loss
            // Indicator" rather than the list/detail pair. All three name the five damage agents
            // and five loss indicator codes.
            Add(InstanceValidation.Correctable("BR039.1", ErrorType.Warning, new string[]{ "TreeDamages", "TreeLossIndicators",
        "DamageAgent0", "DamageAgent1", "DamageAgent2", "DamageAgent3", "DamageAgent4",
        "TreeLossIndicatorCode0", "TreeLossIndicatorCode1", "TreeLossIndicatorCode2", "TreeLossIndicatorCode3",
        "TreeLossIndicatorCode4"}, SiteVisitFilter.AllIncludeQa, "Tree Details", "Tree Loss Indicator",
        Injector.Resolve<NoLossForDamageO>()));

            // Error severity under NeedsLossAssessment, with the same property names as BR039.1.
            Add(InstanceValidation.Correctable("BR039.5", ErrorType.Error, new string[]{ "TreeDamages", "TreeLossIndicators", "DamageAgent0", "DamageAgent1", "DamageAgent2", "DamageAgent3", "DamageAgent4", "TreeLossIndicatorCode0",
        "TreeLossIndicatorCode1", "TreeLossIndicatorCode2", "TreeLossIndicatorCode3", "TreeLossIndicatorCode4"}, SiteVisitFilter.NeedsLossAssessment, "Tree Details", "Tree Loss Indicator",
                Injector.Resolve<DamageUcrNeedsLossCro>()));

            // Same property set and filter as BR039.5, with a different rule type resolved.
            Add(InstanceValidation.Correctable("BR039.6", ErrorType.Error, new string[]{ "TreeDamages", "TreeLossIndicators", "DamageAgent0", "DamageAgent1", "DamageAgent2", "DamageAgent3",
        "DamageAgent4", "TreeLossIndicatorCode0", "TreeLossIndicatorCode1", "TreeLossIndicatorCode2",
        "TreeLossIndicatorCode3", "TreeLossIndicatorCode4" }, SiteVisitFilter.NeedsLossAssessment, "Tree Details", "Tree Loss Indicator",
                Injector.Resolve<DamageUfNeedsLossFrk>()));

            // Same three controls as the PSP stem-map rule BR664, but a CMI/NFI rule type with
            // Warning severity.
            Add(InstanceValidation.Correctable("BR199", ErrorType.Warning, new ControlMetadata[] { viewMetadata.SlopeDistance, viewMetadata.Slope, viewMetadata.Diameter }, SiteVisitFilter.CmiNfiIncludeQa, "Tree Details List", "Tree Details",
                 Injector.Resolve<CmiStemMapWithinPlotRadius>()));

            // Only SlopeDistance and Slope are attached, under CmiNfiVriIncludeQa.
            Add(InstanceValidation.Correctable("BR188", ErrorType.Warning, new ControlMetadata[] { viewMetadata.SlopeDistance, viewMetadata.Slope }, SiteVisitFilter.CmiNfiVriIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<TreeOutOfStemMapDistanceNotDefault>()));

            // CrownClass is checked with anomaly, stance and Layer for every visit type, including
            // QA, with Error severity.
            Add(InstanceValidation.Correctable("BR037", ErrorType.Error, new ControlMetadata[] { viewMetadata.CrownClass, viewMetadata.MeasurementAnomaly, viewMetadata.TreeExtantStance, viewMetadata.Layer }, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<CrownClassForLiveTree>()));

            // Links ProratedLength to Diameter for CMI, NFI and VRI sample trees.
            Add(InstanceValidation.Correctable("BR274", ErrorType.Error, new ControlMetadata[] { viewMetadata.ProratedLength, viewMetadata.Diameter }, SiteVisitFilter.CmiNfiVriIncludeQa, "Sample Tree",
                Injector.Resolve<ProrateLengthVsHalfDiameter>()));

            // The label is chosen from DataGlobal.SitePurpose at construction: "Tree Details List"
            // for ground call, otherwise "Sample Tree". It is the only label decided by a
            // conditional expression inline.
            Add(InstanceValidation.Correctable("BR275", ErrorType.Error, new ControlMetadata[] { viewMetadata.ProratedLength, viewMetadata.AgeMeasure, viewMetadata.IsTopHeightTree, viewMetadata.IsLeadingSpeciesTree, viewMetadata.IsSecondSpeciesTree, viewMetadata.IsOtherTree, viewMetadata.IsExtraTree, viewMetadata.IsVeteran, viewMetadata.MicroscopeAge, viewMetadata.BoringAge }, SiteVisitFilter.CmiNfiNvafVriPspGcIncludeQa,
                DataGlobal.SitePurpose.IsGroundCall() ? "Tree Details List" : "Sample Tree",
                Injector.Resolve<ProrateLengthVsMeasureCodeCrcRot>()));

            // Compares HeightToLiveCrown with TotalHeight and stance, applied to all visits
            // including QA.
            Add(InstanceValidation.Correctable("BR689", ErrorType.Error, new ControlMetadata[] { viewMetadata.HeightToLiveCrown, viewMetadata.TotalHeight, viewMetadata.TreeExtantStance }, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<HeightToCrownVsHeight>()));

            // The lookup source is the literal "MeasurementAnomaly" rather than the control's
            // LookupSource property, unlike the NFI code checks below.
            Add(PropertyValidation.Correctable("BR3183", ErrorType.Warning, viewMetadata.MeasurementAnomaly, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("MeasurementAnomaly", "lookupSource"))));

            // CmiPspIncludeQa pairs Diameter and Distance with the measurement anomaly.
            Add(InstanceValidation.Correctable("BR3193", ErrorType.Warning, new ControlMetadata[] { viewMetadata.Diameter, viewMetadata.Distance, viewMetadata.MeasurementAnomaly }, SiteVisitFilter.CmiPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<AnomalyDvsDistance>()));

            // This opens the BR690 remeasurement group, where each rule compares one attribute.
            // The trailing "BR001.1" is the species-code rule registered later in this
            // constructor.
            Add(InstanceValidation.Correctable("BR690.1", ErrorType.Warning, viewMetadata.Species, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<RemeasureSpeciesMatch>(), "BR001.1"));

            // Sector number change on remeasurement is an Error, while the species match above is
            // a Warning.
            Add(InstanceValidation.Correctable("BR690.6", ErrorType.Error, viewMetadata.TaggingSectorNumber, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<RemeasureSectorChange>()));

            // The trailing "BR201" names the stance-validity rule registered further down.
            Add(InstanceValidation.Correctable("BR690.2", ErrorType.Error, viewMetadata.TreeExtantStance, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<RemeasureStanceChange>(), "BR201"));

            // Diameter change is checked together with anomaly and stance.
            Add(InstanceValidation.Correctable("BR690.3", ErrorType.Error, new ControlMetadata[] { viewMetadata.Diameter, viewMetadata.MeasurementAnomaly, viewMetadata.TreeExtantStance }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<RemeasureDbhChange>()));

            // Length change is linked to TotalHeight, IsBrokenTop and stance, as a Warning.
            Add(InstanceValidation.Correctable("BR690.4", ErrorType.Warning, new ControlMetadata[] { viewMetadata.TotalHeight, viewMetadata.IsBrokenTop, viewMetadata.TreeExtantStance }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<RemeasureLengthChange>()));

            // HeightToLiveCrown change completes the remeasurement group, with Error severity.
            Add(InstanceValidation.Correctable("BR690.5", ErrorType.Error, viewMetadata.HeightToLiveCrown, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<RemeasureHeightToLiveCrownChange>()));

            // Stance validity uses CmiNfiVriPspGcIncludeQa, so ground-call visits are included
            // alongside the plot programmes.
            Add(InstanceValidation.Correctable("BR201", ErrorType.Warning, new ControlMetadata[] { viewMetadata.TreeExtantStance, viewMetadata.MeasurementAnomaly }, SiteVisitFilter.CmiNfiVriPspGcIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<TreeExtantStanceValid>()));

            // VRI-only stance rule on TreeExtantStance alone.
            Add(InstanceValidation.Correctable("BR100.2", ErrorType.Warning, viewMetadata.TreeExtantStance, SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<VriAuxNotUseDeafFallen>()));

            // Species code validity for every visit, including QA. BR690.1 passes this code as its
            // trailing argument.
            Add(PropertyValidation.Correctable("BR001.1", ErrorType.Warning, viewMetadata.Species, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<SpeciesCodeValid>()));

            // TaggingSectorNumber must fall within min 1 and max 8. Values such as 0 or 9 are
            // outside the range, and the control's Name is passed for the rule to use.
            Add(PropertyValidation.Correctable("BR189.1", ErrorType.Warning, viewMetadata.TaggingSectorNumber, SiteVisitFilter.CmiNfiIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<NullableIntRange>(Injector.IsParameter(1, "min"),
                    Injector.IsParameter(8, "max"), Injector.IsParameter(viewMetadata.TaggingSectorNumber.Name, "name"))));

            // BR1006.1, BR1006.2 and BR1007.1 apply only to NFI visits. Each passes its own
            // control's LookupSource as the lookupSource argument to NullableCodeValid.
            Add(PropertyValidation.Correctable("BR1006.1", ErrorType.Warning, viewMetadata.BarkRetention, SiteVisitFilter.Nfi, "Tree Details List", "Tree Details",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter(viewMetadata.BarkRetention.LookupSource, "lookupSource"))));

            Add(PropertyValidation.Correctable("BR1006.2", ErrorType.Warning, viewMetadata.CrownCondition, SiteVisitFilter.Nfi, "Tree Details List", "Tree Details",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter(viewMetadata.CrownCondition.LookupSource, "lookupSource"))));

            Add(PropertyValidation.Correctable("BR1007.1", ErrorType.Warning, viewMetadata.WoodCondition, SiteVisitFilter.Nfi, "Tree Details List", "Tree Details",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter(viewMetadata.WoodCondition.LookupSource, "lookupSource"))));

            // TreeNumberUnique is an instance-level rule on the single Number control, separate
            // from the not-null/not-default property rule BR3184.
            Add(InstanceValidation.Correctable("BR183", ErrorType.Warning, viewMetadata.Number, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<TreeNumberUnique>()));

            // BR109.1 and BR247.1 follow the same pattern, each pairing a source control with its
            // measured value under CmiNfiVriPspGcIncludeQa.
            Add(InstanceValidation.Correctable("BR109.1", ErrorType.Warning, new ControlMetadata[] { viewMetadata.DiameterSource, viewMetadata.Diameter }, SiteVisitFilter.CmiNfiVriPspGcIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<DiameterRequiresSource>()));

            // The last registration links HeightSource to TotalHeight, mirroring the
            // diameter-source rule just above.
            Add(InstanceValidation.Correctable("BR247.1", ErrorType.Warning, new ControlMetadata[] { viewMetadata.HeightSource, viewMetadata.TotalHeight }, SiteVisitFilter.CmiNfiVriPspGcIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<HeightRequiresSource>()));

        }
    }
}
