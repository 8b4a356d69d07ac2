/*
 * Builds the validation rule set for the tree detail view model when the class is constructed. A
 * single view-metadata instance supplies the controls. Each block wraps a rule object, resolved
 * from the Injector, in an InstanceValidation or PropertyValidation made correctable. That wrapper
 * pairs the rule with a rule id, an ErrorType, the controls or property names it flags, a
 * SiteVisitFilter and one or two screen labels. Several entries carry an extra array of other rule
 * ids, such as BR3001 on BR3174. The site purpose is read while the constructor runs, and it picks
 * which version of BR231 and BR065.7 is added and which label BR275 gets.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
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
    /// Passes the tree detail view model type, the rule id BR3175 and SiteVisitFilter.All to
    /// CommentedValidationMetadata. Everything else is done by the constructor's Add calls, and the
    /// class keeps no state of its own beyond what the base holds. The `dataGlobal` parameter is
    /// used only inside the constructor, to choose between rule variants. A change to the site
    /// purpose after construction therefore does not change which variants were registered.
    /// </summary>
    public class TreeDetailVmValidationMetadata : CommentedValidationMetadata
    {
        // CTOR
        public TreeDetailVmValidationMetadata(IDataGlobal dataGlobal)
            : base(typeof(Domain.ViewModel.TreeDetail.TreeDetailVm), "BR3175", SiteVisitFilter.All)
        {
            // Every control used below comes from this one instance, including those placed in
            // each ControlMetadata or ButtonMetadata array. Several rules also take parameters
            // from it, so changing a control here changes every rule that uses it.
            // Layer.LookupSource, BarkRetention.LookupSource, CrownCondition.LookupSource and
            // WoodCondition.LookupSource feed the code checks. Diameter.Name, BoringAge.Name and
            // TaggingSectorNumber.Name feed the range checks. BR241 takes
            // HeightToLiveCrown.VisibilityFilter as its site filter instead of a fixed
            // SiteVisitFilter value, so that rule is tied to the same filter as that control.
            TreeDetailsViewMetadata viewMetadata = new TreeDetailsViewMetadata(); // Instantiate the view metadata

            // BR3185
            Add(
                InstanceValidation.Correctable("BR3185",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.TotalHeight,
                    viewMetadata.MicroscopeAge,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<AgeShouldHaveHeight>()
                ));
            // BR3030
            Add(
                InstanceValidation.Correctable("BR3030",
                ErrorType.Warning,
                new ControlMetadata[]
                {
                    viewMetadata.Azimuth,
                    viewMetadata.Number,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<Number90SMustHaveAzimuth>()
                ));
            // BR3174
            Add(
                PropertyValidation.Correctable("BR3174",
                ErrorType.Warning,
                viewMetadata.Layer,
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<CodeValid>(Injector.IsParameter(viewMetadata.Layer.LookupSource, "lookupSource")),
                ["BR3001"]
                ));
            // BR1020
            Add(
                InstanceValidation.Correctable("BR1020",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.TotalAge,
                    viewMetadata.TotalHeight,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<AgeGreaterThan300HeightLessThan20ValidSoilRegime>()
                ));
            // BR1021
            Add(
                InstanceValidation.Correctable("BR1021",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.TotalAge,
                    viewMetadata.TotalHeight,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<AgeLessThan60HeightGreaterThan40ValidSoilRegime>()
                ));
            // BR1022
            Add(
                InstanceValidation.Correctable("BR1022",
                ErrorType.Warning,
                new ControlMetadata[]
                {
                    viewMetadata.Diameter,
                    viewMetadata.TotalAge,
                    viewMetadata.MeasurementAnomaly,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<AgeMustHaveDbh>()
                ));
            // BR695
            Add(
                InstanceValidation.Correctable("BR695",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.TotalHeight,
                    viewMetadata.HeightSource,
                    viewMetadata.CrownClass,
                },
                SiteVisitFilter.Psp,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<PspRemeasureEstHeightVspPrevHeight>()
                ));
            // BR560
            Add(
                InstanceValidation.Correctable("BR560",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.Diameter,
                    viewMetadata.MeasurementAnomaly,
                },
                SiteVisitFilter.Psp,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<PspRemeasureNewTreeDbh>()
                ));
            // BR3184
            Add(
                PropertyValidation.Correctable("BR3184",
                ErrorType.Warning,
                viewMetadata.Number,
                SiteVisitFilter.AllIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<NotNullNotDefaultInt>()
                ));
            // BR607
            Add(
                PropertyValidation.Correctable("BR607",
                ErrorType.Caution,
                viewMetadata.Diameter,
                SiteVisitFilter.PspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<NullableFloatRange>(
                        Injector.IsParameter(2f, "min"),
                        Injector.IsParameter(999f, "max"),
                        Injector.IsParameter(viewMetadata.Diameter.Name, "name")
                    )
                ));
            // BR664
            Add(
                InstanceValidation.Correctable("BR664",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.SlopeDistance,
                    viewMetadata.Slope,
                    viewMetadata.Diameter,
                },
                SiteVisitFilter.PspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<PspStemMapWithinPlotRadius>()
                ));
            // BR247
            Add(
                InstanceValidation.Correctable("BR247",
                ErrorType.Background,
                viewMetadata.TotalHeight,
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<HeightNotCollectedForTree>()
                ));
            // BR241
            Add(
                InstanceValidation.Correctable("BR241",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.HeightToLiveCrown,
                    viewMetadata.TreeExtantStance,
                    viewMetadata.MeasurementAnomaly,
                },
                viewMetadata.HeightToLiveCrown.VisibilityFilter,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<HtToLcRequiredForLiveStanding>()
                ));
            // BR3182
            Add(
                InstanceValidation.Correctable("BR3182",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.TotalAge,
                    viewMetadata.Species,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<MaxTotalAge>()
                ));
            // BR233
            Add(
                InstanceValidation.Correctable("BR233",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.Diameter,
                    viewMetadata.TotalHeight,
                    viewMetadata.Species,
                    viewMetadata.IsBrokenTop,
                },
                SiteVisitFilter.All,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<DbhHeightRatioForSpecies>()
                ));
            // BR236
            Add(
                InstanceValidation.Correctable("BR236",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.Diameter,
                    viewMetadata.Species,
                },
                SiteVisitFilter.All,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<TreeMaxDiameter>()
                ));
            // BR238
            Add(
                InstanceValidation.Correctable("BR238",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.DiameterAtBoringHeight,
                    viewMetadata.Diameter,
                },
                SiteVisitFilter.CmiNfiNvafVriIncludeQa,
                "Sample Tree",
                Injector.Resolve<MaxDiameterAtBoringHeight>()
                ));
            // BR238.1
            Add(
                InstanceValidation.Correctable("BR238.1",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.DiameterAtBoringHeight,
                    viewMetadata.AgeMeasure,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                },
                SiteVisitFilter.CmiNfiNvafVriIncludeQa,
                "Sample Tree",
                Injector.Resolve<BoringDiameterVsMeasureCode>()
                ));

            // BR244
            Add(
                InstanceValidation.Correctable("BR244",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.TotalHeight,
                    viewMetadata.Species,
                },
                SiteVisitFilter.All,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<MaxHeight>()
                ));
            // BR636
            Add(
                InstanceValidation.Correctable("BR636",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.Azimuth,
                    viewMetadata.TaggingSectorNumber,
                },
                SiteVisitFilter.CmiNfiNvafVriIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<ValidAzimuthForSector>()
                ));
            // Exactly one of the two BR231 entries is added, chosen by the site purpose at
            // construction. Ground-call sites get TreeDiameterRequiredGc under
            // SiteVisitFilter.GroundCall. All other sites get TreeDiameterRequired under
            // CmiNfiVriPspIncludeQa. Both versions flag Diameter and MeasurementAnomaly with
            // ErrorType.Background and use the same two labels. Anyone adding a third
            // site-specific variant must keep the branches exclusive, or BR231 would be registered
            // twice under one id.
            if (dataGlobal.SitePurpose.IsGroundCall())
            {
                // BR231
                Add(
                    InstanceValidation.Correctable("BR231",
                    ErrorType.Background,
                    new ControlMetadata[]
                    {
                        viewMetadata.Diameter,
                        viewMetadata.MeasurementAnomaly,
                    },
                    SiteVisitFilter.GroundCall,
                    "Tree Details List",
                    "Tree Details",
                    Injector.Resolve<TreeDiameterRequiredGc>()
                    ));
            }
            else
            {
                // BR231
                Add(
                    InstanceValidation.Correctable("BR231",
                    ErrorType.Background,
                    new ControlMetadata[]
                    {
                        viewMetadata.Diameter,
                        viewMetadata.MeasurementAnomaly,
                    },
                    SiteVisitFilter.CmiNfiVriPspIncludeQa,
                    "Tree Details List",
                    "Tree Details",
                    Injector.Resolve<TreeDiameterRequired>()
                    ));
            }
            // BR190.2
            Add(
                InstanceValidation.Correctable("BR190.2",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.Distance,
                    viewMetadata.IsOutOfPlot,
                    viewMetadata.MeasurementAnomaly,
                },
                SiteVisitFilter.CmiNfiPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<TreeOutOfFixedRadius>()
                ));
            // BR190
            Add(
                InstanceValidation.Correctable("BR190",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.Azimuth,
                    viewMetadata.SlopeDistance,
                    viewMetadata.Slope,
                    viewMetadata.IsOutOfPlot,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<BothAzimuthAndDistanceFromPlotCenterDefaultOrNotDefault>()
                ));
            // BR190.1
            Add(
                InstanceValidation.Correctable("BR190.1",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.DistanceTarget,
                    viewMetadata.SlopeDistance,
                },
                SiteVisitFilter.GroundCallVriIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<VpDistanceNeedsTarget>()
                ));
            // BR197
            Add(
                InstanceValidation.Correctable("BR197",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.Distance,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                },
                SiteVisitFilter.VriIncludeQa,
                "Sample Tree",
                Injector.Resolve<VriSampleTreeDistance>()
                ));
            // BR065.6
            Add(
                InstanceValidation.Correctable("BR065.6",
                ErrorType.Caution,
                viewMetadata.AgeMeasure,
                SiteVisitFilter.AllIncludeQa,
                "Sample Tree",
                Injector.Resolve<SampleTreePreviousMeasureCodeCheck>()
                ));
            // BR198
            Add(
                InstanceValidation.Correctable("BR198",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.Distance,
                },
                SiteVisitFilter.CmiNfiPspYsmIncludeQa,
                "Sample Tree",
                Injector.Resolve<TopHeightTreeDistance>()
                ));
            // BR198.2
            Add(
                InstanceValidation.Correctable("BR198.2",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.IsSuitableForSite,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<SiteIndexSuitableRequired>()
                ));
            // BR198.3
            Add(
                InstanceValidation.Correctable("BR198.3",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.IsSuitableForHeight,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<HeightSuitableRequired>()
                ));
            // BR198.4
            Add(
                InstanceValidation.Correctable("BR198.4",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.IsSuitableForAge,
                    viewMetadata.ResidualCode,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<AgeSuitableRequired>()
                ));
            // BR198.9
            Add(
                InstanceValidation.Correctable("BR198.9",
                ErrorType.Caution,
                new ButtonMetadata[]
                {
                    viewMetadata.ResidualCode,
                    viewMetadata.IsSuitableForAge,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<AgeSuitableVsResidual>()
                ));
            // BR199.1
            Add(
                InstanceValidation.Correctable("BR199.1",
                ErrorType.Caution,
                new ButtonMetadata[]
                {
                    viewMetadata.IsSuitableForSite,
                    viewMetadata.IsSuitableForAge,
                    viewMetadata.IsSuitableForHeight,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<SiSuitableVsAgeHeightSuitable>()
                ));
            // BR065.5
            Add(
                InstanceValidation.Correctable("BR065.5",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.SlopeDistance,
                    viewMetadata.Slope,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                },
                SiteVisitFilter.PspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<LsoWithin1128Radius>()
                ));
            // BR065.8
            Add(
                InstanceValidation.Correctable("BR065.8",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.CrownClass,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                },
                SiteVisitFilter.PspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<LsoVsCrownClass>()
                ));
            // BR065.7
            if (dataGlobal.SitePurpose.IsGroundCall())
            {
                // Ground-call version of BR065.7. It uses the same rule (MeasureCodeNopNeedsPith),
                // the same controls (AgeMeasure and AgeCoreMissedYears) and the same
                // CmiNfiVriPspGcIncludeQa filter as the other branch. The only difference is the
                // screen labels: here the result is tied to "Tree Details List" and "Tree
                // Details". Because the filter is identical in both branches, the site-purpose
                // check decides only where the finding is shown, not whether the rule applies.
                Add(
                    InstanceValidation.Correctable("BR065.7",
                    ErrorType.Caution,
                    new ControlMetadata[]
                    {
                        viewMetadata.AgeMeasure,
                        viewMetadata.AgeCoreMissedYears,
                    },
                    SiteVisitFilter.CmiNfiVriPspGcIncludeQa,
                    "Tree Details List",
                    "Tree Details",
                    Injector.Resolve<MeasureCodeNopNeedsPith>()
                ));
            }
            else
            {
                // Version of BR065.7 for sites that are not ground calls. The rule, controls and
                // filter match the branch above, but this uses the single-label overload with
                // "Sample Tree", like the other sample-tree entries in this constructor such as
                // BR065.9 and BR198.7. If the rule or its controls change, both branches need the
                // same edit, or ground-call and other sites would check MeasureCodeNopNeedsPith
                // differently.
                Add(
                    InstanceValidation.Correctable("BR065.7",
                    ErrorType.Caution,
                    new ControlMetadata[]
                    {
                        viewMetadata.AgeMeasure,
                        viewMetadata.AgeCoreMissedYears,
                    },
                    SiteVisitFilter.CmiNfiVriPspGcIncludeQa,
                    "Sample Tree",
                    Injector.Resolve<MeasureCodeNopNeedsPith>()
                ));
            }
            // BR065.9
            Add(
                InstanceValidation.Correctable("BR065.9",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsVeteran,
                    viewMetadata.IsSuitableForSite,
                    viewMetadata.IsSuitableForHeight,
                    viewMetadata.IsSuitableForAge,
                    viewMetadata.DiameterAtBoringHeight,
                    viewMetadata.AgeMeasurementHeight,
                    viewMetadata.AgeMeasure,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.AgeCoreMissedYears,
                    viewMetadata.ProratedLength,
                    viewMetadata.BoringAge,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<SampleTreeNeedSampleData>()
                ));
            // BR198.1
            Add(
                InstanceValidation.Correctable("BR198.1",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.Diameter,
                    viewMetadata.CrownClass,
                    viewMetadata.TreeExtantStance,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<TopHeightTreeCorrect>()
                ));
            // BR198.5.1
            Add(
                InstanceValidation.Correctable("BR198.5.1",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.AgeMeasure,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<MeasureCodeRequired>()
                ));
            // BR198.5
            Add(
                InstanceValidation.Correctable("BR198.5",
                ErrorType.Caution,
                viewMetadata.AgeMeasure,
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<MeasureCodeRequired>()
                ));
            // BR198.7
            Add(
                InstanceValidation.Correctable("BR198.7",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.AgeMeasure,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                    viewMetadata.TotalAge,
                    viewMetadata.ProratedLength,
                    viewMetadata.ProratedRingCount,
                    viewMetadata.AgeCoreMissedYears,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<MeasureCodeNocPreVsAge>()
                ));
            // BR198.6
            Add(
                InstanceValidation.Correctable("BR198.6",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.BoringAge,
                    viewMetadata.AgeMeasure,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                },
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Sample Tree",
                Injector.Resolve<TotalAgeVsMeasureCode>()
                ));
            // BR198.8
            Add(
                PropertyValidation.Correctable("BR198.8",
                ErrorType.Background,
                viewMetadata.BoringAge,
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<NullableIntRange>(
                        Injector.IsParameter(0, "min"),
                        Injector.IsParameter(1000, "max"),
                        Injector.IsParameter(viewMetadata.BoringAge.Name, "name")
                    )
                ));
            // BR267.1
            Add(
                InstanceValidation.Correctable("BR267.1",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.MicroscopeAge,
                    viewMetadata.AgeMeasure,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<OfficeBoredHeightAgeVsMeasureCode>()
                ));
            // BR267.2
            Add(
                InstanceValidation.Correctable("BR267.2",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.CrownClass,
                    viewMetadata.MicroscopeAge,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<SampleTreeAgeCrownClassValid>(),
                ["BR267.3"]
                ));
            // BR267.3
            Add(
                InstanceValidation.Correctable("BR267.3",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.CrownClass,
                    viewMetadata.TotalHeight,
                },
                SiteVisitFilter.GroundCall,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<SampleTreeHeightCrownClassValid>()
                ));
            // BR267
            Add(
                InstanceValidation.Correctable("BR267",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.MicroscopeAge,
                    viewMetadata.AgeMeasure,
                },
                SiteVisitFilter.CmiLiteVriIncludeQa,
                "Sample Tree",
                Injector.Resolve<OfficeBoredHeightAgeVsMeasureCode>()
                ));
            // BR065.3
            Add(
                InstanceValidation.Correctable("BR065.3",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.ResidualCode,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                },
                SiteVisitFilter.AllIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<ResidualVsSampleTree>()
                ));
            // BR065.4
            Add(
                InstanceValidation.Correctable("BR065.4",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.ResidualCode,
                    viewMetadata.IsVeteran,
                },
                SiteVisitFilter.AllIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<ResidualVsVeteranTree>()
                ));
            // BR065.1
            Add(
                InstanceValidation.Correctable("BR065.1",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.Species,
                    viewMetadata.IsOutOfPlot,
                },
                SiteVisitFilter.CmiNfiNvafVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<SampleTreeTypeVsLscCalculator>()
                ));
            // BR100.4
            Add(
                InstanceValidation.Correctable("BR100.4",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.Species,
                    viewMetadata.DamageAgent0,
                    viewMetadata.TreeExtantStance,
                    viewMetadata.IsOutOfPlot,
                    viewMetadata.CrownClass,
                    viewMetadata.Diameter,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                },
                SiteVisitFilter.VriIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<VriCorrectLeadingTreeInIpc>()
                ));
            // BR065.2
            Add(
                InstanceValidation.Correctable("BR065.2",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.Species,
                    viewMetadata.Azimuth,
                },
                SiteVisitFilter.CmiNfiNvafVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<SampleTreeOneLsPerQuadrant>()
                ));
            // BR239
            Add(
                InstanceValidation.Correctable("BR239",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.AgeMeasurementHeight,
                    viewMetadata.AgeMeasure,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Sample Tree",
                Injector.Resolve<BoringHeightLimit>()
                ));
            // BR228.1
            Add(
                PropertyValidation.Correctable("BR228.1",
                ErrorType.Background,
                viewMetadata.IsBrokenTop,
                SiteVisitFilter.CmiNfiVriYsmPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<ReferenceTypeNotNull>()
                ));
            // BR189
            Add(
                PropertyValidation.Correctable("BR189",
                ErrorType.Background,
                viewMetadata.TaggingSectorNumber,
                SiteVisitFilter.CmiNfiIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<NotDefault>()
                ));
            // BR194
            Add(
                InstanceValidation.Correctable("BR194",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.Azimuth,
                    viewMetadata.TreeExtantStance,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<ValidAzimuthRequiredForTree>(),
                ["BR190"]
                ));
            // BR089
            Add(
                InstanceValidation.Correctable("BR089",
                ErrorType.Background,
                [
                    viewMetadata.TotalHeight.Property,
                    viewMetadata.IsBrokenTop.Property,
                    "LogAssessments",
                    "LogAssessmentLength0",
                    "LogAssessmentLength1",
                    "LogAssessmentLength2",
                    "LogAssessmentLength3",
                    "LogAssessmentLength4",
                    "TotalHeight",
                ],
                SiteVisitFilter.NeedsLogAssessment,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<LogAssessmentLengthSumValid>()
                ));
            // BR039.4
            Add(
                InstanceValidation.Correctable("BR039.4",
                ErrorType.Background,
                [
                    "TreeDamages",
                    "LogAssessments",
                    "DamageAgent0",
                    "SeverityRatingValue0",
                    "MeasurementAnomaly",
                ],
                SiteVisitFilter.NeedsDamageAgent,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<TreeNeedsDamageAgents>()
                ));
            // BR093.2
            Add(
                InstanceValidation.Correctable("BR093.2",
                ErrorType.Background,
                [
                    "TreeDamages",
                    "LogAssessments",
                    "MeasurementAnomaly",
                    "DamageAgent0",
                    "DamageAgent1",
                    "DamageAgent2",
                    "DamageAgent3",
                    "DamageAgent4",
                    "LogAssessmentGrade0",
                    "LogAssessmentGrade1",
                    "LogAssessmentGrade2",
                    "LogAssessmentGrade3",
                    "LogAssessmentGrade4",
                ],
                SiteVisitFilter.NeedsLogAssessment,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<TreeNeedsLogAssessment>()
                ));
            // BR039.1
            Add(
                InstanceValidation.Correctable("BR039.1",
                ErrorType.Caution,
                [
                    "TreeDamages",
                    "TreeLossIndicators",
                    "DamageAgent0",
                    "DamageAgent1",
                    "DamageAgent2",
                    "DamageAgent3",
                    "DamageAgent4",
                    "TreeLossIndicatorCode0",
                    "TreeLossIndicatorCode1",
                    "TreeLossIndicatorCode2",
                    "TreeLossIndicatorCode3",
                    "TreeLossIndicatorCode4",
                ],
                SiteVisitFilter.AllIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<NoLossForDamageO>()
                ));
            // BR039.5
            Add(
                InstanceValidation.Correctable("BR039.5",
                ErrorType.Background,
                [
                    "TreeDamages",
                    "TreeLossIndicators",
                    "DamageAgent0",
                    "DamageAgent1",
                    "DamageAgent2",
                    "DamageAgent3",
                    "DamageAgent4",
                    "TreeLossIndicatorCode0",
                    "TreeLossIndicatorCode1",
                    "TreeLossIndicatorCode2",
                    "TreeLossIndicatorCode3",
                    "TreeLossIndicatorCode4",
                ],
                SiteVisitFilter.NeedsLossAssessment,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<DamageUcrNeedsLossCro>()
                ));
            // BR039.6
            Add(
                InstanceValidation.Correctable("BR039.6",
                ErrorType.Background,
                [
                    "TreeDamages",
                    "TreeLossIndicators",
                    "DamageAgent0",
                    "DamageAgent1",
                    "DamageAgent2",
                    "DamageAgent3",
                    "DamageAgent4",
                    "TreeLossIndicatorCode0",
                    "TreeLossIndicatorCode1",
                    "TreeLossIndicatorCode2",
                    "TreeLossIndicatorCode3",
                    "TreeLossIndicatorCode4",
                ],
                SiteVisitFilter.NeedsLossAssessment,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<DamageUfNeedsLossFrk>()
                ));
            // BR199
            Add(
                InstanceValidation.Correctable("BR199",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.SlopeDistance,
                    viewMetadata.Slope,
                    viewMetadata.Diameter,
                },
                SiteVisitFilter.CmiNfiIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<CmiStemMapWithinPlotRadius>()
                ));
            // BR188
            Add(
                InstanceValidation.Correctable("BR188",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.SlopeDistance,
                    viewMetadata.Slope,
                },
                SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<TreeOutOfStemMapDistanceNotDefault>()
                ));
            // BR037
            Add(
                InstanceValidation.Correctable("BR037",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.CrownClass,
                    viewMetadata.MeasurementAnomaly,
                    viewMetadata.TreeExtantStance,
                    viewMetadata.Layer,
                },
                SiteVisitFilter.AllIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<CrownClassForLiveTree>()
                ));
            // BR274
            Add(
                InstanceValidation.Correctable("BR274",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.ProratedLength,
                    viewMetadata.Diameter,
                },
                SiteVisitFilter.CmiNfiVriIncludeQa,
                "Sample Tree",
                Injector.Resolve<ProrateLengthVsHalfDiameter>()
                ));
            // BR275
            Add(
                InstanceValidation.Correctable("BR275",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.ProratedLength,
                    viewMetadata.AgeMeasure,
                    viewMetadata.IsTopHeightTree,
                    viewMetadata.IsLeadingSpeciesTree,
                    viewMetadata.IsSecondSpeciesTree,
                    viewMetadata.IsOtherTree,
                    viewMetadata.IsExtraTree,
                    viewMetadata.IsVeteran,
                    viewMetadata.MicroscopeAge,
                    viewMetadata.BoringAge,
                },
                SiteVisitFilter.CmiNfiNvafVriPspGcIncludeQa,
                DataGlobal.SitePurpose.IsGroundCall() ? "Tree Details List" : "Sample Tree",
                Injector.Resolve<ProrateLengthVsMeasureCodeCrcRot>()
                ));
            // BR689
            Add(
                InstanceValidation.Correctable("BR689",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.HeightToLiveCrown,
                    viewMetadata.TotalHeight,
                    viewMetadata.TreeExtantStance,
                },
                SiteVisitFilter.AllIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<HeightToCrownVsHeight>()
                ));
            // BR3183
            Add(
                PropertyValidation.Correctable("BR3183",
                ErrorType.Warning,
                viewMetadata.MeasurementAnomaly,
                SiteVisitFilter.AllIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("MeasurementAnomaly", "lookupSource"))
                ));
            // BR3193
            Add(
                InstanceValidation.Correctable("BR3193",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.Diameter,
                    viewMetadata.Distance,
                    viewMetadata.MeasurementAnomaly,
                },
                SiteVisitFilter.CmiPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<AnomalyDvsDistance>()
                ));
            // BR690.1
            Add(
                InstanceValidation.Correctable("BR690.1",
                ErrorType.Caution,
                viewMetadata.Species,
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<RemeasureSpeciesMatch>(),
                ["BR001.1"]
                ));
            // BR690.6
            Add(
                InstanceValidation.Correctable("BR690.6",
                ErrorType.Background,
                viewMetadata.TaggingSectorNumber,
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<RemeasureSectorChange>()
                ));
            // BR690.2
            Add(
                InstanceValidation.Correctable("BR690.2",
                ErrorType.Background,
                viewMetadata.TreeExtantStance,
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<RemeasureStanceChange>(),
                ["BR201"]
                ));
            // BR690.3
            Add(
                InstanceValidation.Correctable("BR690.3",
                ErrorType.Background,
                new ControlMetadata[]
                {
                    viewMetadata.Diameter,
                    viewMetadata.MeasurementAnomaly,
                    viewMetadata.TreeExtantStance,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<RemeasureDbhChange>()
                ));
            // BR690.4
            Add(
                InstanceValidation.Correctable("BR690.4",
                ErrorType.Caution,
                new ControlMetadata[]
                {
                    viewMetadata.TotalHeight,
                    viewMetadata.IsBrokenTop,
                    viewMetadata.TreeExtantStance,
                },
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<RemeasureLengthChange>()
                ));
            // BR690.5
            Add(
                InstanceValidation.Correctable("BR690.5",
                ErrorType.Background,
                viewMetadata.HeightToLiveCrown,
                SiteVisitFilter.CmiNfiVriPspIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<RemeasureHeightToLiveCrownChange>()
                ));
            // BR201
            Add(
                InstanceValidation.Correctable("BR201",
                ErrorType.Warning,
                new ButtonMetadata[]
                {
                    viewMetadata.TreeExtantStance,
                    viewMetadata.MeasurementAnomaly,
                },
                SiteVisitFilter.CmiNfiVriPspGcIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<TreeExtantStanceValid>()
                ));
            // BR100.2
            Add(
                InstanceValidation.Correctable("BR100.2",
                ErrorType.Caution,
                viewMetadata.TreeExtantStance,
                SiteVisitFilter.VriIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<VriAuxNotUseDeafFallen>()
                ));
            // BR001.1
            Add(
                PropertyValidation.Correctable("BR001.1",
                ErrorType.Warning,
                viewMetadata.Species,
                SiteVisitFilter.AllIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<SpeciesCodeValid>()
                ));
            // BR189.1
            Add(
                PropertyValidation.Correctable("BR189.1",
                ErrorType.Caution,
                viewMetadata.TaggingSectorNumber,
                SiteVisitFilter.CmiNfiIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<NullableIntRange>(
                        Injector.IsParameter(1, "min"),
                        Injector.IsParameter(8, "max"),
                        Injector.IsParameter(viewMetadata.TaggingSectorNumber.Name, "name")
                    )
                ));
            // BR1006.1
            Add(
                PropertyValidation.Correctable("BR1006.1",
                ErrorType.Warning,
                viewMetadata.BarkRetention,
                SiteVisitFilter.Nfi,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter(viewMetadata.BarkRetention.LookupSource, "lookupSource"))
                ));

            // BR1006.2
            Add(
                PropertyValidation.Correctable("BR1006.2",
                ErrorType.Warning,
                viewMetadata.CrownCondition,
                SiteVisitFilter.Nfi,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter(viewMetadata.CrownCondition.LookupSource, "lookupSource"))
                ));

            // BR1007.1
            Add(
                PropertyValidation.Correctable("BR1007.1",
                ErrorType.Warning,
                viewMetadata.WoodCondition,
                SiteVisitFilter.Nfi,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter(viewMetadata.WoodCondition.LookupSource, "lookupSource"))
                ));

            // BR183
            Add(
                InstanceValidation.Correctable("BR183",
                ErrorType.Warning,
                viewMetadata.Number,
                SiteVisitFilter.AllIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<TreeNumberUnique>()
                ));

            // BR109.1
            Add(
                InstanceValidation.Correctable("BR109.1",
                ErrorType.Warning,
                new ControlMetadata[]
                {
                    viewMetadata.DiameterSource,
                    viewMetadata.Diameter,
                },
                SiteVisitFilter.CmiNfiVriPspGcIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<DiameterRequiresSource>()
                ));

            // BR247.1
            Add(
                InstanceValidation.Correctable("BR247.1",
                ErrorType.Warning,
                new ControlMetadata[]
                {
                    viewMetadata.HeightSource,
                    viewMetadata.TotalHeight,
                },
                SiteVisitFilter.CmiNfiVriPspGcIncludeQa,
                "Tree Details List",
                "Tree Details",
                Injector.Resolve<HeightRequiresSource>()
                ));
        }
    }
}
