/*
 * Attaches the plot measurement business rules for small tree, stump and shrub tallies to
 * validation metadata keyed on PlotMeasurement. The constructor builds view descriptors for the
 * small tree and stump tally lists, plus the domain plot measurement metadata, and takes property
 * names and display names from them. Most rules pass GetViewName as a delegate instead of a fixed
 * view name, so a single rule reports on whichever tally view matches the record's
 * MeasurementType. The status-required rule is exposed as a static method so it can be built
 * outside this class as well.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using DataExtensions = SYDAFEN.Common.Utility.BaseClass.DataExtensions;
using SiteVisitFilter = SYDAFEN.Common.Domain.Core.SiteVisitFilter;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    public class PlotMeasurementValidationMetadata : BaseDataValidationMetadata
    {
        /// <summary>
        /// Builds the Critical BR3164.1 rule that the measurement status is set; a null metadata
        /// argument falls back to a new PlotMeasurementMetadata, so callers may pass null.
        /// </summary>
        public static PropertyValidation SmallTreePlotStatusRequired(
                SYDAFEN.Common.Domain.Metadata.Site.PlotMeasurementMetadata metadata)
        {
            var plotMeasurementM = metadata ?? new SYDAFEN.Common.Domain.Metadata.Site.
                    PlotMeasurementMetadata();

            // GetViewName is passed as a method group, so the view name is worked out per record
            // when the error is raised, not when the rule is built.
            return PropertyValidation.Correctable("BR3164.1", DataExtensions.IdName, ErrorType.Critical,
                        plotMeasurementM.MeasurementStatus.Property, SiteVisitFilter.All, GetViewName,
                        plotMeasurementM.MeasurementStatus.Name, Injector.Resolve<ReferenceTypeNotNull>());
        }

        /// <summary>
        /// Rules are registered in constructor order; BR3164.1 is added through the static builder
        /// so the same definition is shared with outside callers.
        /// </summary>
        public PlotMeasurementValidationMetadata()
            : base(typeof(SYDAFEN.Common.Domain.Data.PlotMeasurement))
        {
            // Supplies the plot segment, partial plot reason and plot radius controls for the
            // small tree rules.
            var validation = new SmallTreeTallyListViewMetadata();
            // Used only by BR107, which reports against the stump tally's plot radius control.
            var stumpValidation = new StumpTallyListViewMetadata();
            var plotMeasurementM = new SYDAFEN.Common.Domain.Metadata.Site.PlotMeasurementMetadata();

            // The property and display name arrays run in parallel, segment, partial reason,
            // radius, so each property pairs with its label by position.
            Add(PropertyValidation.Correctable("BR1100.2", DataExtensions.IdName, ErrorType.Warning,
                    new string[] { validation.CbPlotSegment.Property, validation.CbPartialPlotReason.Property,
                            validation.CbPlotRadius.Property },
                        SiteVisitFilter.CmiNfiVriPsp, GetViewName, new string[] { validation.CbPlotSegment.Name,
                                validation.CbPartialPlotReason.Name, validation.CbPlotRadius.Name },
                            Injector.Resolve<PlotSegmentRequired>()));

            // Unlike BR1100.2, this rule reports on the fixed "Small Tree Dot Tally" view and on
            // the partial plot reason control alone, although it lists the measurement status
            // property among its inputs.
            Add(InstanceValidation.Correctable("BR1100.1", DataExtensions.IdName, ErrorType.Warning,
                    new string[] { validation.CbPartialPlotReason.Property, validation.CbPlotSegment.Property,
                            plotMeasurementM.MeasurementStatus.Property },
                        SiteVisitFilter.CmiNfiVriPsp, "Small Tree Dot Tally", validation.CbPartialPlotReason.Name,
                            Injector.Resolve<SmallTreePartialPlotReasonRequired>()));

            Add(PropertyValidation.Correctable("BR1100.3", DataExtensions.IdName, ErrorType.Warning,
                    validation.CbPlotRadius.Property, SiteVisitFilter.All, GetViewName,
                            validation.CbPlotRadius.Name, Injector.Resolve<PlotMeasurementPlotRadius>()));

            // Uses the wider CmiNfiVriYsmIncludeQa filter and a fixed "Stump Tally" view instead
            // of GetViewName.
            Add(InstanceValidation.Correctable("BR107", DataExtensions.IdName, ErrorType.Warning,
                            stumpValidation.CbPlotRadius.Property, SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                                    "Stump Tally", stumpValidation.CbPlotRadius.Name,
                            Injector.Resolve<StumpPlotRadiusBr107>()));

            Add(PropertyValidation.Correctable("BR3097", DataExtensions.IdName, ErrorType.Warning,
                    plotMeasurementM.MeasurementDate.Property, SiteVisitFilter.All, GetViewName,
                            plotMeasurementM.MeasurementDate.Name, Injector.Resolve<MeasureDateInFuture>()));

            // Reuses the static builder with the already built metadata, so the null fallback is
            // not taken here.
            Add(SmallTreePlotStatusRequired(plotMeasurementM));

            // The trailing "BR3124" is an extra argument that only this rule passes; the other
            // status rules call the overload without it.
            Add(PropertyValidation.Correctable("BR3124", DataExtensions.IdName,
                    ErrorType.Critical, plotMeasurementM.MeasurementStatus.Property,
                        SiteVisitFilter.All, GetViewName, plotMeasurementM.MeasurementStatus.Name,
                                Injector.Resolve<SmallTreeAbsentSkippedHasNoData>(), "BR3124"));

            // This and the four rules after it, BR3141, BR3142, BR3109 and BR3110, are all
            // Critical and all bound to MeasurementStatus, so every status error for small tree,
            // stump and shrub data is shown on the status control of the view GetViewName picks.
            Add(PropertyValidation.Correctable("BR167", DataExtensions.IdName, ErrorType.Critical,
                    plotMeasurementM.MeasurementStatus.Property, SiteVisitFilter.All, GetViewName,
                            plotMeasurementM.MeasurementStatus.Name, Injector.Resolve<SmallTreeCollectedHasData>()));

            Add(PropertyValidation.Correctable("BR3141", DataExtensions.IdName, ErrorType.Critical,
                    plotMeasurementM.MeasurementStatus.Property, SiteVisitFilter.All, GetViewName,
                            plotMeasurementM.MeasurementStatus.Name, Injector.Resolve<StumpTallyAbsentSkippedHasNoData>()));

            Add(PropertyValidation.Correctable("BR3142", DataExtensions.IdName, ErrorType.Critical,
                    plotMeasurementM.MeasurementStatus.Property, SiteVisitFilter.All, GetViewName,
                            plotMeasurementM.MeasurementStatus.Name, Injector.Resolve<StumpTallyCollectedHasData>()));

            Add(PropertyValidation.Correctable("BR3109", DataExtensions.IdName, ErrorType.Critical,
                    plotMeasurementM.MeasurementStatus.Property, SiteVisitFilter.All, GetViewName,
                            plotMeasurementM.MeasurementStatus.Name, Injector.Resolve<ShrubsAbsentSkippedHasNoData>()));

            Add(PropertyValidation.Correctable("BR3110", DataExtensions.IdName, ErrorType.Critical,
                    plotMeasurementM.MeasurementStatus.Property, SiteVisitFilter.All, GetViewName,
                            plotMeasurementM.MeasurementStatus.Name, Injector.Resolve<ShrubsCollectedHasData>()));
        }

        /// <summary>
        /// Maps the record's MeasurementType to a view title: SLTT to "Small Tree Dot Tally",
        /// STUMPT to "Stump Tally" and SHRUBT to "Shrubs". Any other type returns null. The cast
        /// throws InvalidCastException if the instance is not a PlotMeasurement.
        /// </summary>
        private static string GetViewName(object instance)
        {
            var plotMeasurement = (SYDAFEN.Common.Domain.Data.PlotMeasurement)instance;
            string viewName = null;
            switch (plotMeasurement.MeasurementType)
            {
                case PlotMeasurementType.SLTT:
                    viewName = "Small Tree Dot Tally";
                    break;
                case PlotMeasurementType.STUMPT:
                    viewName = "Stump Tally";
                    break;
                case PlotMeasurementType.SHRUBT:
                    viewName = "Shrubs";
                    break;
            }

            return viewName;
        }
    }
}
