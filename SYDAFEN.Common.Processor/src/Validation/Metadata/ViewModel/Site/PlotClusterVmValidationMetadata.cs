/*
 * Registers the validation rules for a PlotClusterVm, each pairing a rule code, a severity, the
 * properties it checks, a site-visit filter, a view name and a rule object resolved from the
 * Injector. The constructor builds the whole set in one pass against two metadata objects:
 * PlotClusterVmMetadata for most properties and PlotClusterVmViewMetadata for the measurement
 * status bound to the tree-plot data checks. Property rules test one property, while instance
 * rules test several properties of the same object together. View names come either from a fixed
 * string or from GetViewName, which reads the global site purpose each time it is called.
 */
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    /// <summary>
    /// Rules are only added in the constructor, so every new instance carries the same full rule
    /// set for PlotClusterVm.
    /// </summary>
    public class PlotClusterVmValidationMetadata : ValidationMetadata
    {
        public PlotClusterVmValidationMetadata()
            : base(typeof(PlotClusterVm))
        {
            // The view metadata supplies the MeasurementStatus bound to the tree-plot absent and
            // collected checks below, and it is cast to PropertyMetadata each time it is passed.
            var view = new PlotClusterVmViewMetadata();

            // Every other rule binds to properties of m, and several rules pass that property's
            // Name, Property or LookupSource into the resolved rule as a parameter.
            var m = new PlotClusterVmMetadata();

            // plot
            Add(
                InstanceValidation.Correctable(
                    "BR133",
                    ErrorType.Warning,
                    new PropertyMetadata[] { m.PlotSlope, m.MeasurementStatus },
                    SiteVisitFilter.CmiNfiVriPspIncludeQa,
                    x => GetViewName(x),
                    Injector.Resolve<PlotSlopeValid>()));

            // BR132 covers aspect together with slope and measurement status, under the same
            // filter as the slope check BR133 above.
            Add(
                InstanceValidation.Correctable(
                    "BR132",
                    ErrorType.Warning,
                    new PropertyMetadata[] { m.PlotAspect, m.PlotSlope, m.MeasurementStatus },
                    SiteVisitFilter.CmiNfiVriPspIncludeQa,
                    x => GetViewName(x),
                    Injector.Resolve<PlotAspectValid>()));

            // Number gets min 0 and max 20 for every site visit type, and its Name is passed as
            // the "name" parameter.
            Add(
                PropertyValidation.Correctable(
                    "BR3096",
                    ErrorType.Warning,
                    SiteVisitFilter.All,
                    m.Number,
                    x => GetViewName(x),
                    Injector.Resolve<NullableIntRange>(
                        Injector.IsParameter(0, "min"),
                        Injector.IsParameter(20, "max"),
                        Injector.IsParameter(m.Number.Name, "name"))));

            // This overload takes the property before the filter, and two fixed strings replace
            // the GetViewName lambda; it runs only for ground-call visits, where GetViewName would
            // also give "Plot Cluster Ground Call".
            Add(
                PropertyValidation.Correctable(
                    "BR3094",
                    ErrorType.Error,
                    m.PlotNumber,
                    SiteVisitFilter.GroundCall,
                    "Plot Cluster Ground Call",
                    "Ground Call Plot Clusters",
                    Injector.Resolve<NotDefault>()));

            // psp
            Add(
                InstanceValidation.Correctable(
                    "BR113.1",
                    ErrorType.Warning,
                    new PropertyMetadata[] { m.PlotShape, m.PlotRadius, m.PlotWidth, m.PlotLength },
                    SiteVisitFilter.PspIncludeQa,
                    "Plot Cluster Psp",
                    Injector.Resolve<PspTreePlotSize>()));

            // BR113 checks the basal area factor together with Band and IsVariableRadius on all
            // visit types, QA included.
            Add(
              InstanceValidation.Correctable(
                  "BR113",
                  ErrorType.Warning,
                  new PropertyMetadata[] { m.BasalAreaFactor, m.Band, m.IsVariableRadius },
                  SiteVisitFilter.AllIncludeQa,
                  x => GetViewName(x),
                  Injector.Resolve<BasalAreaFactorBr113>()));

            // The trailing "BR123.1" names the single-property azimuth range rule that is
            // registered on this same AzimuthBoundarySplit property further down.
            Add(
                InstanceValidation.Correctable(
                    "BR3092",
                    ErrorType.Warning,
                    new PropertyMetadata[] { m.AzimuthBoundarySplit, m.PartialPlotReason },
                    SiteVisitFilter.AllIncludeQa,
                    x => GetViewName(x),
                    Injector.Resolve<BoundarySplitAzimuthRequired>(),
                    "BR123.1"));

            // BR105 checks plot radius against the basal area factor and the variable-radius flag,
            // so it reads two of the same properties as BR113.
            Add(
                InstanceValidation.Correctable(
                    "BR105",
                    ErrorType.Warning,
                    new PropertyMetadata[] { m.BasalAreaFactor, m.PlotRadius, m.IsVariableRadius },
                    SiteVisitFilter.AllIncludeQa,
                    x => GetViewName(x),
                    Injector.Resolve<PlotRadiusBr105>()));

            // offsetpoint
            Add(
                PropertyValidation.Correctable(
                    "BR123.1",
                    ErrorType.Warning,
                    SiteVisitFilter.CmiNfiVriPsp,
                    m.AzimuthBoundarySplit,
                    x => GetViewName(x),
                    Injector.Resolve<NullableAzimuthRange>(
                        Injector.IsParameter(m.AzimuthBoundarySplit.Name, "name"))));

            // This uses the same NullableAzimuthRange rule type as BR123.1, but each Resolve call
            // gets its own "name" parameter, here the bearing to plot centre.
            Add(
                PropertyValidation.Correctable(
                    "BR123",
                    ErrorType.Warning,
                    SiteVisitFilter.CmiNfiVriPsp,
                    m.StemMapBearingToPlotCenter,
                    x => GetViewName(x),
                    Injector.Resolve<NullableAzimuthRange>(
                        Injector.IsParameter(m.StemMapBearingToPlotCenter.Name, "name"))));

            // Only a "max" of 50f is passed, with no min, so the offset distance is capped but has
            // no lower bound given here.
            Add(
                PropertyValidation.Correctable(
                    "BR126",
                    ErrorType.Warning,
                    SiteVisitFilter.All,
                    m.StemMapOffsetDistance,
                    x => GetViewName(x),
                    Injector.Resolve<NullableFloatMaximum>(
                        Injector.IsParameter(50f, "max"))));

            // BR3093 applies to every visit type and checks the measurement date alone.
            Add(
               PropertyValidation.Correctable(
                   "BR3093",
                   ErrorType.Warning,
                   SiteVisitFilter.All,
                   m.MeasurementDate,
                   x => GetViewName(x),
                   Injector.Resolve<MeasureDateInFuture>()));

            // BR122 and BR125 check the same two offset-pin properties in opposite order, and each
            // names the other in its trailing argument, so they form a pair.
            Add(
                InstanceValidation.Correctable(
                    "BR122",
                    ErrorType.Warning,
                    new PropertyMetadata[] { m.StemMapBearingToPlotCenter, m.StemMapOffsetDistance },
                    SiteVisitFilter.AllIncludeQa,
                    x => GetViewName(x),
                    Injector.Resolve<PlotClusterOffsetPinAzimuthVsDistance>(),
                    "BR125"));

            // This reverses BR122: distance is listed first and bearing second, with "BR122" as
            // the trailing code.
            Add(
                InstanceValidation.Correctable(
                    "BR125",
                    ErrorType.Warning,
                    new PropertyMetadata[] { m.StemMapOffsetDistance, m.StemMapBearingToPlotCenter },
                    SiteVisitFilter.AllIncludeQa,
                    x => GetViewName(x),
                    Injector.Resolve<PlotClusterOffsetPinDistanceVsAzimuth>(),
                    "BR122"));

            // plot segment
            Add(
                InstanceValidation.Correctable(
                    "BR3095",
                    ErrorType.Warning,
                    new PropertyMetadata[] { m.PartialPlotReason, m.PlotSegment, m.MeasurementStatus },
                    SiteVisitFilter.VriIncludeQa,
                    x => GetViewName(x),
                    Injector.Resolve<PlotSegmentPartialPlotReasonConsistent>()));

            // tree base
            Add(
                PropertyValidation.Correctable(
                    "BR3160",
                    ErrorType.Error,
                    SiteVisitFilter.CmiNfiVriGc,
                    (PropertyMetadata)view.MeasurementStatus,
                    x => GetViewName(x),
                    Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                        Injector.IsParameter(PlotMeasurementType.TM, "plotMeasurementType"))));

            // Unlike the neighbouring tree-plot rules, BR3164 binds to m.MeasurementStatus rather
            // than the view metadata and requires it to be non-null on CMI, NFI, VRI and
            // ground-call visits.
            Add(
                PropertyValidation.Correctable(
                    "BR3164",
                    ErrorType.Error,
                    SiteVisitFilter.CmiNfiVriGc,
                    m.MeasurementStatus,
                    x => GetViewName(x),
                    Injector.Resolve<ReferenceTypeNotNull>()));

            // BR3003, BR3005, BR3007 and BR3009 repeat the absent/skipped check of BR3160 for the
            // AuxE, AuxN, AuxS and AuxW measurement types and run only on VRI visits. So a VRI
            // visit gets five absent/skipped checks, one of them TM, while a CMI visit gets only
            // the TM one.
            Add(
                PropertyValidation.Correctable(
                    "BR3003",
                    ErrorType.Error,
                    SiteVisitFilter.Vri,
                    (PropertyMetadata)view.MeasurementStatus,
                    x => GetViewName(x),
                    Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                        Injector.IsParameter(PlotMeasurementType.AuxE, "plotMeasurementType"))));

            Add(
                PropertyValidation.Correctable(
                    "BR3005",
                    ErrorType.Error,
                    SiteVisitFilter.Vri,
                    (PropertyMetadata)view.MeasurementStatus,
                    x => GetViewName(x),
                    Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                        Injector.IsParameter(PlotMeasurementType.AuxN, "plotMeasurementType"))));

            Add(
                PropertyValidation.Correctable(
                    "BR3007",
                    ErrorType.Error,
                    SiteVisitFilter.Vri,
                    (PropertyMetadata)view.MeasurementStatus,
                    x => GetViewName(x),
                    Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                        Injector.IsParameter(PlotMeasurementType.AuxS, "plotMeasurementType"))));

            Add(
                PropertyValidation.Correctable(
                    "BR3009",
                    ErrorType.Error,
                    SiteVisitFilter.Vri,
                    (PropertyMetadata)view.MeasurementStatus,
                    x => GetViewName(x),
                    Injector.Resolve<TreePlotAbsentSkippedHasNoData>(
                        Injector.IsParameter(PlotMeasurementType.AuxW, "plotMeasurementType"))));

            // BR3161 is the collected-has-data counterpart of BR3160 for TM, and BR3004, BR3006,
            // BR3008 and BR3010 add the same check for the four auxiliary types on VRI only, so
            // each measurement type carries one check in each direction.
            Add(
                PropertyValidation.Correctable(
                    "BR3161",
                    ErrorType.Error,
                    SiteVisitFilter.CmiNfiVriGc,
                    (PropertyMetadata)view.MeasurementStatus,
                    x => GetViewName(x),
                    Injector.Resolve<TreePlotCollectedHasData>(
                        Injector.IsParameter(PlotMeasurementType.TM, "plotMeasurementType"))));

            Add(
                PropertyValidation.Correctable(
                    "BR3004",
                    ErrorType.Error,
                    SiteVisitFilter.Vri,
                    (PropertyMetadata)view.MeasurementStatus,
                    x => GetViewName(x),
                    Injector.Resolve<TreePlotCollectedHasData>(
                        Injector.IsParameter(PlotMeasurementType.AuxE, "plotMeasurementType"))));

            Add(
                 PropertyValidation.Correctable(
                     "BR3006",
                     ErrorType.Error,
                     SiteVisitFilter.Vri,
                     (PropertyMetadata)view.MeasurementStatus,
                     x => GetViewName(x),
                     Injector.Resolve<TreePlotCollectedHasData>(
                         Injector.IsParameter(PlotMeasurementType.AuxN, "plotMeasurementType"))));

            Add(
                 PropertyValidation.Correctable(
                     "BR3008",
                     ErrorType.Error,
                     SiteVisitFilter.Vri,
                     (PropertyMetadata)view.MeasurementStatus,
                     x => GetViewName(x),
                     Injector.Resolve<TreePlotCollectedHasData>(
                         Injector.IsParameter(PlotMeasurementType.AuxS, "plotMeasurementType"))));

            Add(
                 PropertyValidation.Correctable(
                     "BR3010",
                     ErrorType.Error,
                     SiteVisitFilter.Vri,
                     (PropertyMetadata)view.MeasurementStatus,
                     x => GetViewName(x),
                     Injector.Resolve<TreePlotCollectedHasData>(
                         Injector.IsParameter(PlotMeasurementType.AuxW, "plotMeasurementType"))));

            // ground call
            Add(
                PropertyValidation.Correctable(
                    "BR4000",
                    ErrorType.Error,
                    m.GroundCallMeasure,
                    SiteVisitFilter.GroundCall,
                    "Plot Cluster Ground Call",
                    "Tree Details",
                    Injector.Resolve<CodeValid>(
                        Injector.IsParameter(m.GroundCallMeasure.LookupSource, "lookupSource"))));

            // BR1017 checks easting, northing and zone as one group, separate from the
            // per-coordinate range warnings below; it is an Error, and they are Warnings.
            Add(
                InstanceValidation.Correctable(
                    "BR1017",
                    ErrorType.Error,
                    new PropertyMetadata[] { m.UtmEasting, m.UtmNorthing, m.UtmZone },
                    SiteVisitFilter.GroundCall,
                    "Plot Cluster Ground Call",
                    "Ground Call Plot Clusters",
                    Injector.Resolve<GroundCallCompletePlotGps>()));

            // This overload takes the Id property, reached through a cast of m to
            // IdClassMetadata<PlotClusterVm>, ahead of the checked property. Unlike BR3096, the
            // "name" parameter here is UtmEasting.Property rather than Name. An easting such as
            // 280000 lies below the min of 280586 passed here.
            Add(
                PropertyValidation.Correctable(
                    "BR128.5",
                    ErrorType.Warning,
                    ((IdClassMetadata<PlotClusterVm>)m).Id.Property,
                    m.UtmEasting,
                    SiteVisitFilter.GroundCall,
                    "Plot Cluster Ground Call",
                    "Ground Call Plot Clusters",
                    Injector.Resolve<NullableFloatRange>(
                        Injector.IsParameter(280586f, "min"),
                        Injector.IsParameter(719413f, "max"),
                        Injector.IsParameter(m.UtmEasting.Property, "name"))));

            // The northing bounds are passed as floats, min 5338549f and max 6655205f, with
            // UtmNorthing.Property as the name.
            Add(
                PropertyValidation.Correctable(
                    "BR129.5",
                    ErrorType.Warning,
                    ((IdClassMetadata<PlotClusterVm>)m).Id.Property,
                    m.UtmNorthing,
                    SiteVisitFilter.GroundCall,
                    "Plot Cluster Ground Call",
                    "Ground Call Plot Clusters",
                    Injector.Resolve<NullableFloatRange>(
                        Injector.IsParameter(5338549f, "min"),
                        Injector.IsParameter(6655205f, "max"),
                        Injector.IsParameter(m.UtmNorthing.Property, "name"))));

            // The zone is an int and uses NullableIntRange with min 7 and max 12, the same rule
            // type as the Number check but with the Property as the name.
            Add(
                PropertyValidation.Correctable(
                    "BR3122.5",
                    ErrorType.Warning,
                    ((IdClassMetadata<PlotClusterVm>)m).Id.Property,
                    m.UtmZone,
                    SiteVisitFilter.GroundCall,
                    "Plot Cluster Ground Call",
                    "Ground Call Plot Clusters",
                    Injector.Resolve<NullableIntRange>(
                        Injector.IsParameter(7, "min"),
                        Injector.IsParameter(12, "max"),
                        Injector.IsParameter(m.UtmZone.Property, "name"))));

            // BR1025 runs only under the GroundCallXgo filter and checks the GPS coordinates
            // together with plot number and measurement status.
            Add(
                InstanceValidation.Correctable(
                    "BR1025",
                    ErrorType.Error,
                    new PropertyMetadata[] { m.UtmEasting, m.UtmNorthing, m.UtmZone, m.PlotNumber, m.MeasurementStatus },
                    SiteVisitFilter.GroundCallXgo,
                    "Plot Cluster Ground Call",
                    "Ground Call Plot Clusters",
                    Injector.Resolve<GroundCallXgoLeadingSppPlotNeedsGps>()));

            // BR1026 applies the same GroundCallXgo filter but looks only at GroundCallMeasure.
            Add(
                InstanceValidation.Correctable(
                    "BR1026",
                    ErrorType.Error,
                    new PropertyMetadata[] { m.GroundCallMeasure },
                    SiteVisitFilter.GroundCallXgo,
                    "Plot Cluster Ground Call",
                    "Ground Call Plot Clusters",
                    Injector.Resolve<GroundCallXgoCantHaveMeasurePlot>()));
        }

        /// <summary>
        /// Supplies the view name for the lambda-based rules. The instance argument is not read;
        /// the result depends only on DataGlobal.SitePurpose at the moment of the call, so one rule
        /// can report different view names on visits with different purposes.
        /// </summary>
        private static string GetViewName(object instance)
        {
            // Every branch below assigns viewName, so the null initial value is never returned.
            string viewName = null;

            var sitePurpose = DataGlobal.SitePurpose;

            // The checks run in order: PSP, then VRI, then ground call. A purpose matching more
            // than one predicate gets the first name that matches.
            if (sitePurpose.IsPsp())
            {
                viewName = "Plot Cluster Psp";
            }
            else if (sitePurpose.IsVri())
            {
                viewName = "Plot Cluster Vri";
            }
            else if (sitePurpose.IsGroundCall())
            {
                viewName = "Plot Cluster Ground Call";
            }
            else
            {
                // Any purpose that matches none of the three predicates falls through to the CMI
                // view name.
                viewName = "Plot Cluster Cmi";
            }

            return viewName;
        }
    }
}
