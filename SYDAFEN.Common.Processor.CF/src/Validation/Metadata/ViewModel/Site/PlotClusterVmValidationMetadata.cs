/*
 * Registers the validation rules for PlotClusterVm by calling the base Add once per rule inside
 * the constructor. Each registration pairs a rule id and error type with the properties it owns, a
 * site-visit filter, a view name and a rule object from Injector.Resolve, some with named
 * constructor parameters. Property descriptors come from a PlotClusterVmMetadata instance, and for
 * most measurement-status rules from a PlotClusterVmViewMetadata instance. Rules that run for
 * several site types pass GetViewName, which picks a view from DataGlobal's site purpose when
 * called; single-type rules pass fixed view strings. BR3092 lists BR123.1 as related, and BR122
 * and BR125 list each other.
 */
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Interface;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    /// <summary>
    /// Keeps no fields of its own. Every rule is built in the constructor, so each new instance
    /// calls Injector.Resolve again for every rule below.
    /// </summary>
    public class PlotClusterVmValidationMetadata : ValidationMetadata
    {
        /// <summary>
        /// Passing typeof(PlotClusterVm) to the base names the view-model type that the property
        /// descriptors below describe.
        /// </summary>
        public PlotClusterVmValidationMetadata() : base(typeof(PlotClusterVm))
        {
            //Model
            var plotClusterVmViewMetadata = new PlotClusterVmViewMetadata();
            // Both metadata objects are local and only supply property descriptors. The view
            // metadata is read only for MeasurementStatus, and every other owner comes from
            // plotClusterVmMetadata.
            var plotClusterVmMetadata = new PlotClusterVmMetadata();

            // Instance rules take an array of owner properties rather than one. BR133 lists
            // MeasurementStatus next to PlotSlope as an owner. The empty relatedInstanceRuleIds
            // array means this rule names no other rule id.
            Add(InstanceValidation.Correctable(
                ruleId: "BR133",
                errorType: ErrorType.Warning,
                ownerProperties: new[]
                    {
                        plotClusterVmMetadata.PlotSlope,
                        plotClusterVmMetadata.MeasurementStatus
                    },
                siteFilter: SiteVisitFilter.CmiNfiVriPspIncludeQa,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<PlotSlopeValid>(),
                relatedInstanceRuleIds: new string[0]
            ));
            // BR132 uses the same filter and view delegate as BR133 and adds PlotAspect in front
            // of the same two owners.
            Add(InstanceValidation.Correctable(
                ruleId: "BR132",
                errorType: ErrorType.Warning,
                ownerProperties: new[]
                    {
                        plotClusterVmMetadata.PlotAspect,
                        plotClusterVmMetadata.PlotSlope,
                        plotClusterVmMetadata.MeasurementStatus
                    },
                siteFilter: SiteVisitFilter.CmiNfiVriPspIncludeQa,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<PlotAspectValid>(),
                relatedInstanceRuleIds: new string[0]
            ));
            // BR3096 binds 0 to "min", 20 to "max" and the Number descriptor's Name to "name" when
            // resolving NullableIntRange. For example, a Number of 25 lies outside the 0 to 20
            // bounds passed here. SiteVisitFilter.All applies it whatever the visit type.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3096",
                errorType: ErrorType.Warning,
                siteFilter: SiteVisitFilter.All,
                ownerProperty: plotClusterVmMetadata.Number,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<NullableIntRange>
                    (
                        Injector.IsParameter(0, "min"),
                        Injector.IsParameter(20, "max"),
                        Injector.IsParameter(plotClusterVmMetadata.Number.Name, "name")
                    ),
                relatedInstanceRuleIds: new string[0]
            ));
            // BR3094 passes PlotNumber as submodelTypes with no ownerProperty. It uses the fixed
            // view "Plot Cluster Ground Call" and the part "Ground Call Plot Clusters" instead of
            // GetViewName. That view text is the same string GetViewName returns for a ground-call
            // purpose.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3094",
                errorType: ErrorType.RequiredField,
                submodelTypes: plotClusterVmMetadata.PlotNumber,
                siteFilter: SiteVisitFilter.GroundCall,
                viewName: "Plot Cluster Ground Call",
                viewPartName: "Ground Call Plot Clusters",
                rule: Injector.Resolve<NotDefault>(),
                relatedInstanceRuleIds: new string[0]
            ));
            // BR113.1 runs only under the PspIncludeQa filter. Its fixed view "Plot Cluster Psp"
            // is the same text GetViewName's first branch returns. Its owners are the four shape
            // and size fields together.
            Add(InstanceValidation.Correctable(
                ruleId: "BR113.1",
                errorType: ErrorType.Warning,
                ownerProperties: new[]
                    {
                        plotClusterVmMetadata.PlotShape,
                        plotClusterVmMetadata.PlotRadius,
                        plotClusterVmMetadata.PlotWidth,
                        plotClusterVmMetadata.PlotLength,
                    },
                siteFilter: SiteVisitFilter.PspIncludeQa,
                viewName: "Plot Cluster Psp",
                rule: Injector.Resolve<PspTreePlotSize>(),
                relatedInstanceRuleIds: new string[0]
            ));
            // BR113 owns BasalAreaFactor, Band and IsVariableRadius. BR105 below shares two of
            // these owners but registers a different rule object.
            Add(InstanceValidation.Correctable(
                ruleId: "BR113",
                errorType: ErrorType.Warning,
                ownerProperties: new[]
                    {
                        plotClusterVmMetadata.BasalAreaFactor,
                        plotClusterVmMetadata.Band,
                        plotClusterVmMetadata.IsVariableRadius
                    },
                siteFilter: SiteVisitFilter.AllIncludeQa,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<BasalAreaFactorBr113>(),
                relatedInstanceRuleIds: new string[0]
            ));
            // The explicit PropertyMetadata[] sets the array's element type directly, while the
            // new[] forms elsewhere infer it from their elements. BR3092 lists BR123.1 as related,
            // and BR123.1 is registered below on AzimuthBoundarySplit, one of this rule's owners.
            Add(InstanceValidation.Correctable(
                ruleId: "BR3092",
                errorType: ErrorType.Warning,
                ownerProperties: new PropertyMetadata[] {
                        plotClusterVmMetadata.AzimuthBoundarySplit,
                        plotClusterVmMetadata.PartialPlotReason},
                siteFilter: SiteVisitFilter.AllIncludeQa,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<BoundarySplitAzimuthRequired>(),
                relatedInstanceRuleIds: new[] { "BR123.1" }
            ));

            // BR105 keeps BasalAreaFactor and IsVariableRadius from BR113 and puts PlotRadius in
            // place of Band.
            Add(InstanceValidation.Correctable(
                ruleId: "BR105",
                errorType: ErrorType.Warning,
                ownerProperties: new []{
                        plotClusterVmMetadata.BasalAreaFactor,
                        plotClusterVmMetadata.PlotRadius,
                        plotClusterVmMetadata.IsVariableRadius
                    },
                siteFilter: SiteVisitFilter.AllIncludeQa,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<PlotRadiusBr105>(),
                relatedInstanceRuleIds: new string[0]
            ));
            // NullableAzimuthRange receives only the "name" parameter, so no bounds are supplied
            // from this file. BR123.1 uses the CmiNfiVriPsp filter, while BR3092, which names it
            // as related, uses AllIncludeQa.
            Add(PropertyValidation.Correctable(
                ruleId: "BR123.1",
                errorType: ErrorType.Warning,
                siteFilter: SiteVisitFilter.CmiNfiVriPsp,
                ownerProperty: plotClusterVmMetadata.AzimuthBoundarySplit,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<NullableAzimuthRange>(Injector.IsParameter(plotClusterVmMetadata.AzimuthBoundarySplit.Name, "name")),
                relatedInstanceRuleIds: new string[0]
            ));
            // BR123 resolves a separate NullableAzimuthRange for StemMapBearingToPlotCenter, with
            // that property's Name as its "name".
            Add(PropertyValidation.Correctable(
                ruleId: "BR123",
                errorType: ErrorType.Warning,
                siteFilter: SiteVisitFilter.CmiNfiVriPsp,
                ownerProperty: plotClusterVmMetadata.StemMapBearingToPlotCenter,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<NullableAzimuthRange>(Injector.IsParameter(plotClusterVmMetadata.StemMapBearingToPlotCenter.Name, "name")),
                relatedInstanceRuleIds: new string[0]
            ));
            // Only "max" is bound, as the float 50f. An offset of 50.5 lies above the value passed
            // here.
            Add(PropertyValidation.Correctable(
                ruleId: "BR126",
                errorType: ErrorType.Warning,
                siteFilter: SiteVisitFilter.All,
                ownerProperty: plotClusterVmMetadata.StemMapOffsetDistance,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<NullableFloatMaximum>(Injector.IsParameter(50f, "max")),
                relatedInstanceRuleIds: new string[0]
            ));
            // MeasureDateInFuture is resolved without parameters. BR3093 uses SiteVisitFilter.All,
            // so it applies whatever the visit type.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3093",
                errorType: ErrorType.Warning,
                siteFilter: SiteVisitFilter.All,
                ownerProperty: plotClusterVmMetadata.MeasurementDate,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<MeasureDateInFuture>(),
                relatedInstanceRuleIds: new string[0]
            ));

            // BR122 and BR125 own the same two stem-map properties, listed in opposite order. Each
            // names the other as its related rule id.
            Add(InstanceValidation.Correctable(
                ruleId: "BR122",
                errorType: ErrorType.Warning,
                ownerProperties: new PropertyMetadata[] {
                        plotClusterVmMetadata.StemMapBearingToPlotCenter, 
                        plotClusterVmMetadata.StemMapOffsetDistance},
                siteFilter: SiteVisitFilter.AllIncludeQa,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<PlotClusterOffsetPinAzimuthVsDistance>(),
                relatedInstanceRuleIds: new[] { "BR125" }
            ));
            // BR125 mirrors BR122: same filter and view delegate, owner order reversed, and BR122
            // listed as related.
            Add(InstanceValidation.Correctable(
                ruleId: "BR125",
                errorType: ErrorType.Warning,
                ownerProperties: new PropertyMetadata[] {
                        plotClusterVmMetadata.StemMapOffsetDistance, 
                        plotClusterVmMetadata.StemMapBearingToPlotCenter},
                siteFilter: SiteVisitFilter.AllIncludeQa,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<PlotClusterOffsetPinDistanceVsAzimuth>(),
                relatedInstanceRuleIds: new[] { "BR122" }
            ));
            // BR3095 is limited to the VriIncludeQa filter. It owns PartialPlotReason, PlotSegment
            // and MeasurementStatus together.
            Add(InstanceValidation.Correctable(
                ruleId: "BR3095",
                errorType: ErrorType.Warning,
                ownerProperties: new[]
                    {
                        plotClusterVmMetadata.PartialPlotReason,
                        plotClusterVmMetadata.PlotSegment,
                        plotClusterVmMetadata.MeasurementStatus
                    },
                siteFilter: SiteVisitFilter.VriIncludeQa,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<PlotSegmentPartialPlotReasonConsistent>(),
                relatedInstanceRuleIds: new string[0]
            ));

            // Ten rules from here to BR3010 pair five PlotMeasurementType values with two rule
            // types, each bound through "plotMeasurementType". SampleLocation uses the CmiNfiVriGc
            // filter, and the other four types use Vri. BR3160 is the absent/skipped rule for
            // SampleLocation. Its owner comes from the view metadata.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3160",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.CmiNfiVriGc,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                    Injector.IsParameter(PlotMeasurementType.SampleLocation, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0]
            ));
            // BR3164 resolves ReferenceTypeNotNull with no parameters. Unlike the neighbouring
            // MeasurementStatus rules, it takes its owner from plotClusterVmMetadata rather than
            // the view metadata.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3164",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.CmiNfiVriGc,
                ownerProperty: plotClusterVmMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<ReferenceTypeNotNull>(),
                relatedInstanceRuleIds: new string[0]
            ));            
            // BR3003, BR3005, BR3007 and BR3009 repeat BR3160's absent/skipped rule under the Vri
            // filter. Each takes one of the four remaining measurement types, starting with
            // GpsPlacement here.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3003",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.Vri,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                    Injector.IsParameter(PlotMeasurementType.GpsPlacement, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );
            // GroundClassification is paired with the absent/skipped rule as BR3005. Its
            // collected-data counterpart is BR3006.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3005",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.Vri,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                    Injector.IsParameter(PlotMeasurementType.GroundClassification, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );
            // TimberMark is paired with the absent/skipped rule as BR3007. Its collected-data
            // counterpart is BR3008.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3007",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.Vri,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                    Injector.IsParameter(PlotMeasurementType.TimberMark, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );
            // PermanentSampleLocation is paired with the absent/skipped rule as BR3009. Its
            // collected-data counterpart is BR3010.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3009",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.Vri,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                    Injector.IsParameter(PlotMeasurementType.PermanentSampleLocation, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );
            // From here the rule type switches to TreePlotCollectedHasData, with the same
            // measurement types and filters in the same order. BR3161 pairs with BR3160 for
            // SampleLocation, and each even id from BR3004 follows its odd one: GpsPlacement is
            // BR3003 and BR3004.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3161",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.CmiNfiVriGc,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotCollectedHasData>(
                    Injector.IsParameter(PlotMeasurementType.SampleLocation, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );
            // BR3004 pairs with BR3003, both bound to GpsPlacement under the Vri filter.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3004",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.Vri,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotCollectedHasData>(
                    Injector.IsParameter(PlotMeasurementType.GpsPlacement, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );
            // BR3006 pairs with BR3005, both bound to GroundClassification.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3006",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.Vri,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotCollectedHasData>(
                    Injector.IsParameter(PlotMeasurementType.GroundClassification, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );
            // BR3008 pairs with BR3007, both bound to TimberMark.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3008",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.Vri,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotCollectedHasData>(
                    Injector.IsParameter(PlotMeasurementType.TimberMark, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );
            // BR3010 pairs with BR3009 and closes the group, both bound to
            // PermanentSampleLocation.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3010",
                errorType: ErrorType.RequiredField,
                siteFilter: SiteVisitFilter.Vri,
                ownerProperty: plotClusterVmViewMetadata.MeasurementStatus,
                viewNameOverload: GetViewName,
                rule: Injector.Resolve<TreePlotCollectedHasData>(
                    Injector.IsParameter(PlotMeasurementType.PermanentSampleLocation, "plotMeasurementType")),
                relatedInstanceRuleIds: new string[0])
            );

            //GroundCallMeasure
            Add(PropertyValidation.Correctable(
                ruleId: "BR4000",
                errorType: ErrorType.RequiredField,
                submodelTypes: plotClusterVmMetadata.GroundCallMeasure,
                siteFilter: SiteVisitFilter.GroundCall,
                viewName: "Plot Cluster Ground Call",
                viewPartName: "Tree Details",
                rule: Injector.Resolve<CodeValid>(Injector.IsParameter(plotClusterVmMetadata.GroundCallMeasure.LookupSource, "lookupSource")),
                relatedInstanceRuleIds: new string[0]
            ));

            // BR1017 owns the three UTM fields together. The next three rules (BR128.5, BR129.5
            // and BR3122.5) each check one of these fields on its own. Those three pass
            // Id.Property as submodelTypes and the field's Property as the "name" parameter.
            Add(InstanceValidation.Correctable(
                ruleId: "BR1017",
                errorType: ErrorType.RequiredField,
                ownerProperties: new[] 
                    {
                        plotClusterVmMetadata.UtmEasting,
                        plotClusterVmMetadata.UtmNorthing,
                        plotClusterVmMetadata.UtmZone
                    },
                siteFilter: SiteVisitFilter.GroundCall,
                viewName: "Plot Cluster Ground Call",
                viewPartName: "Ground Call Plot Clusters",
                rule: Injector.Resolve<GroundCallCompletePlotGps>(),
                relatedInstanceRuleIds: new string[0]
            ));

            //BR128.5
            Add(PropertyValidation.Correctable(
                ruleId: "BR128.5",
                errorType: ErrorType.Warning,
                submodelTypes: plotClusterVmMetadata.Id.Property,
                ownerProperty: plotClusterVmMetadata.UtmEasting,
                siteFilter: SiteVisitFilter.GroundCall,
                viewName: "Plot Cluster Ground Call",
                viewPartName: "Ground Call Plot Clusters",
                rule: Injector.Resolve<NullableFloatRange>(Injector.IsParameter(280586f, "min"), Injector.IsParameter(719413f, "max"), Injector.IsParameter(plotClusterVmMetadata.UtmEasting.Property, "name")),
                relatedInstanceRuleIds: new string[0]
            ));

            //BR129.5
            Add(PropertyValidation.Correctable(
                ruleId: "BR129.5",
                errorType: ErrorType.Warning,
                submodelTypes: plotClusterVmMetadata.Id.Property,
                ownerProperty: plotClusterVmMetadata.UtmNorthing,
                siteFilter: SiteVisitFilter.GroundCall,
                viewName: "Plot Cluster Ground Call",
                viewPartName: "Ground Call Plot Clusters",
                rule: Injector.Resolve<NullableFloatRange>(Injector.IsParameter(5338549f, "min"), Injector.IsParameter(6655205f, "max"), Injector.IsParameter(plotClusterVmMetadata.UtmNorthing.Property, "name")),
                relatedInstanceRuleIds: new string[0]
            ));

            // BR3122.5 binds 7 to "min" and 12 to "max". A zone of 6 falls below the min passed
            // here. This rule's "name" comes from UtmZone.Property, while BR3096 above passed
            // Number.Name.
            Add(PropertyValidation.Correctable(
                ruleId: "BR3122.5",
                errorType: ErrorType.Warning,
                submodelTypes: plotClusterVmMetadata.Id.Property,
                ownerProperty: plotClusterVmMetadata.UtmZone,
                siteFilter: SiteVisitFilter.GroundCall,
                viewName: "Plot Cluster Ground Call",
                viewPartName: "Ground Call Plot Clusters",
                rule: Injector.Resolve<NullableIntRange>(Injector.IsParameter(7, "min"), Injector.IsParameter(12, "max"), Injector.IsParameter(plotClusterVmMetadata.UtmZone.Property, "name")),
                relatedInstanceRuleIds: new string[0]
            ));

            // BR1025 uses ErrorType.Required, not RequiredField, under the GroundCallXgo filter.
            // It owns the three UTM fields together with PlotNumber and MeasurementStatus.
            Add(InstanceValidation.Correctable(
                ruleId: "BR1025",
                errorType: ErrorType.Required,
                ownerProperties: new[] 
                    {
                        plotClusterVmMetadata.UtmEasting,
                        plotClusterVmMetadata.UtmNorthing,
                        plotClusterVmMetadata.UtmZone,  
                        plotClusterVmMetadata.PlotNumber,
                        plotClusterVmMetadata.MeasurementStatus
                    },
                siteFilter: SiteVisitFilter.GroundCallXgo,
                viewName: "Plot Cluster Ground Call",
                viewPartName: "Ground Call Plot Clusters",
                rule : Injector.Resolve<GroundCallXgoLeadingSppPlotNeedsGps>(),
                relatedInstanceRuleIds: new string[0]
            ));
            // BR1026 shares BR1025's filter, view and part. Its owner array holds the single
            // GroundCallMeasure descriptor.
            Add(InstanceValidation.Correctable(
                ruleId: "BR1026",
                errorType: ErrorType.Required,
                ownerProperties: new[] 
                    {
                        plotClusterVmMetadata.GroundCallMeasure
                    },
                siteFilter: SiteVisitFilter.GroundCallXgo,
                viewName: "Plot Cluster Ground Call",
                viewPartName: "Ground Call Plot Clusters",
                rule : Injector.Resolve<GroundCallXgoCantHaveMeasurePlot>(),
                relatedInstanceRuleIds: new string[0]
            ));
        }

        /// <summary>
        /// This method matches the viewNameOverload delegate. The instance argument is never read:
        /// the name depends only on DataGlobal's site purpose at call time, so every instance
        /// checked under the same purpose gets the same view text.
        /// </summary>
        private static string GetViewName(object instance)
        {
            // Every branch below assigns a literal, so the null start value is never returned.
            string viewName = null;
            // DataGlobal is read once into a local, so all three purpose checks test the same
            // object.
            var dataGlobal = DataGlobal;
            // The checks run in order, so the first true predicate wins. If a purpose satisfied
            // both IsPsp and IsVri, the Psp view would be chosen.
            if (dataGlobal.SitePurpose.IsPsp())
            {
                viewName = "Plot Cluster Psp";
            }
            else if (dataGlobal.SitePurpose.IsVri())
            {
                viewName = "Plot Cluster Vri";
            }
            else if (dataGlobal.SitePurpose.IsGroundCall())
            {
                viewName = "Plot Cluster Ground Call";
            }
            else
            {
                // A purpose that matches none of the three predicates falls back to the Cmi view.
                viewName = "Plot Cluster Cmi";
            }

            // Three of the four strings are identical to the fixed viewName literals passed by the
            // Psp and ground-call registrations, so both forms give the same view text for those
            // site types.
            return viewName;
        }
    }
}
