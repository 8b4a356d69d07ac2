/*
 * Registers the validation rules for a PlotMeasurement record, which serves small tree dot tally,
 * stump tally and shrub measurements. Every rule is keyed by DataExtensions.IdName. Most rules
 * work out which view to report against for each instance through GetViewName, which maps the
 * measurement type to a view title; two fix the view name instead. The rules cover the plot
 * segment, partial plot reason and radius choices, the stump plot radius, the measurement date,
 * and a run of rules bound to MeasurementStatus. The status-required rule comes from a public
 * static factory, so it can be built outside the constructor.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <see cref="PlotMeasurement"/>,<see cref="PlotMeasurement.SmallTrees"/>,
    /// <see cref="PlotMeasurement.SmallTreeTally"/>,<see cref="PlotMeasurement.StumpTallies"/>,
    /// <see cref="PlotMeasurement.Shrubs"/>
    /// </summary>
    public class PlotMeasurementValidationMetadata : BaseDataValidationMetadata
    {
        /// <summary>
        /// Gets the view name.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        private static string GetViewName(object instance)
        {
            // This is a direct cast, so an instance that is not a PlotMeasurement throws
            // InvalidCastException instead of yielding a null view name.
            var instanceDcs = (PlotMeasurement)instance;
            string viewName = null;

            // Only three measurement types map to a title; for example, Shrubs gives "Shrubs". Any
            // other type falls through the switch, and the method returns null.
            switch (instanceDcs.MeasurementType)
            {
                case PlotMeasurementType.SmallTrees:
                    viewName = "Small Tree Dot Tally";
                    break;

                case PlotMeasurementType.StumpTallies:
                    viewName = "Stump Tally";
                    break;

                case PlotMeasurementType.Shrubs:
                    viewName = "Shrubs";
                    break;
            }

            return viewName;
        }

        /// <summary>
        /// Creates the small tree plot status required validation
        /// </summary>
        public static PropertyValidation SmallTreePlotStatusRequired(PlotMeasurementMetadata metadata)
        {
            // A null argument falls back to a fresh PlotMeasurementMetadata, so callers can build
            // the rule without supplying metadata; the constructor passes its own instance.
            var smallTreeMetadata = metadata ?? new PlotMeasurementMetadata();
            // The view name is passed as the GetViewName method group, so it is worked out from
            // each instance's measurement type when the rule reports.
            return PropertyValidation.Correctable("BR3164.1",
                DataExtensions.IdName,
                ErrorType.Alert,
                smallTreeMetadata.MeasurementStatus.Property,
                SiteVisitFilter.All,
                GetViewName,
                smallTreeMetadata.MeasurementStatus.Name,
                Injector.Resolve<ReferenceTypeNotNull>());
        }

        /// <summary>
        /// initializes a new instance of the <see cref="PlotMeasurementValidationMetadata"/>
        /// </summary>
        public PlotMeasurementValidationMetadata()
            : base(typeof(PlotMeasurement))
        {
            // Two list view metadata objects supply the combo box properties and labels for the
            // small tree and stump tally screens. They are used alongside the domain metadata.
            var smallTreeTallyListView = new SmallTreeTallyListViewMetadata();
            var stumpTallyListView = new StumpTallyListViewMetadata();
            var metadata = new PlotMeasurementMetadata();

            // The property and name arrays are parallel: the segment, partial plot reason and
            // radius entries appear in the same order in both.
            Add(PropertyValidation
                .Correctable("BR1100.2",
                    DataExtensions.IdName,
                    ErrorType.Warning,
                    new[]
                    {
                        smallTreeTallyListView.CbPlotSegment.Property,
                        smallTreeTallyListView.CbPartialPlotReason.Property,
                        smallTreeTallyListView.CbPlotRadius.Property
                    },
                    SiteVisitFilter.CmiNfiVriPsp,
                    GetViewName,
                    new[]
                    {
                        smallTreeTallyListView.CbPlotSegment.Name,
                        smallTreeTallyListView.CbPartialPlotReason.Name,
                        smallTreeTallyListView.CbPlotRadius.Name
                    },
                    Injector.Resolve<PlotSegmentRequired>()));
            // An instance rule over the partial plot reason, the plot segment and the measurement
            // status together. Its view is fixed to "Small Tree Dot Tally", and it is labelled
            // only with the partial plot reason name.
            Add(InstanceValidation
                .Correctable("BR1100.1",
                    DataExtensions.IdName,
                    ErrorType.Validation,
                    
                    new[]
                    {
                        smallTreeTallyListView.CbPartialPlotReason.Property,
                        smallTreeTallyListView.CbPlotSegment.Property,
                        metadata.MeasurementStatus.Property
                    },
                    SiteVisitFilter.CmiNfiVriPsp,
                    "Small Tree Dot Tally",
                    smallTreeTallyListView.CbPartialPlotReason.Name,
                    Injector.Resolve<SmallTreePartialPlotReasonRequired>()));


            // Unlike BR1100.1 and BR1100.2, this radius check runs under the All filter and gets
            // its view from GetViewName.
            Add(PropertyValidation
                .Correctable("BR1100.3",
                    DataExtensions.IdName,
                    ErrorType.Validation,
                    smallTreeTallyListView.CbPlotRadius.Property,
                    SiteVisitFilter.All,
                    GetViewName,
                    smallTreeTallyListView.CbPlotRadius.Name,
                    Injector.Resolve<PlotMeasurementPlotRadius>()));

            // The stump plot radius rule, with a fixed "Stump Tally" view and the
            // CmiNfiVriYsmIncludeQa filter.
            Add(InstanceValidation
                .Correctable("BR107",
                    DataExtensions.IdName,
                    ErrorType.Validation,
                    stumpTallyListView.CbPlotRadius.Property,
                    SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                    "Stump Tally",
                    stumpTallyListView.CbPlotRadius.Name,
                    Injector.Resolve<StumpPlotRadiusBr107>()));

            //Measurement Date
            Add(PropertyValidation
                .Correctable("BR3097",
                    DataExtensions.IdName,
                    ErrorType.Validation,
                    metadata.MeasurementDate.Property,
                    SiteVisitFilter.All,
                    GetViewName,
                    metadata.MeasurementDate.Name,
                    Injector.Resolve<MeasureDateInFuture>()));

            // The same rule the static factory returns to other callers, built here from this
            // constructor's metadata instance.
            Add(SmallTreePlotStatusRequired(metadata));

            // From here on, each rule targets MeasurementStatus with the All filter, the alert
            // level and GetViewName. They differ only in code and resolved rule type.
            Add(PropertyValidation
                .Correctable("BR3124",
                    DataExtensions.IdName,
                    ErrorType.Alert,
                    metadata.MeasurementStatus.Property,
                    SiteVisitFilter.All,
                    GetViewName,
                    metadata.MeasurementStatus.Name,
                    Injector.Resolve<SmallTreeAbsentSkippedHasNoData>(),
                    "BR3124"));

            Add(PropertyValidation
                .Correctable("BR167",
                    DataExtensions.IdName,
                    ErrorType.Alert,
                    metadata.MeasurementStatus.Property,
                    SiteVisitFilter.All,
                    GetViewName,
                    metadata.MeasurementStatus.Name,
                    Injector.Resolve<SmallTreeCollectedHasData>()));

            // The stump tally status rules BR3141 and BR3142 follow the same pattern as the small
            // tree pair above.
            Add(PropertyValidation
                .Correctable("BR3141",
                    DataExtensions.IdName,
                    ErrorType.Alert,
                    metadata.MeasurementStatus.Property,
                    SiteVisitFilter.All,
                    GetViewName,
                    metadata.MeasurementStatus.Name,
                    Injector.Resolve<StumpTallyAbsentSkippedHasNoData>()));

            Add(PropertyValidation
                .Correctable("BR3142",
                    DataExtensions.IdName,
                    ErrorType.Alert,
                    metadata.MeasurementStatus.Property,
                    SiteVisitFilter.All,
                    GetViewName,
                    metadata.MeasurementStatus.Name,
                    Injector.Resolve<StumpTallyCollectedHasData>()));

            //shrubs
            Add(PropertyValidation
                .Correctable("BR3109",
                    DataExtensions.IdName,
                    ErrorType.Alert,
                    metadata.MeasurementStatus.Property,
                    SiteVisitFilter.All,
                    GetViewName,
                    metadata.MeasurementStatus.Name,
                    Injector.Resolve<ShrubsAbsentSkippedHasNoData>()));

            Add(PropertyValidation
                .Correctable("BR3110",
                    DataExtensions.IdName,
                    ErrorType.Alert,
                    metadata.MeasurementStatus.Property,
                    SiteVisitFilter.All,
                    GetViewName,
                    metadata.MeasurementStatus.Name,
                    Injector.Resolve<ShrubsCollectedHasData>()));


           
        }
    }
}
