/*
 * Checks that a vegetative layer coverage percentage is no more than 100. A failure is reported
 * against the matching percentage property of the vegetative plot item view model. The constructor
 * registers a single correctable critical rule. That rule carries two static method groups that
 * work on each coverage instance: GetViewName picks the view title from the owning plot
 * measurement's type, and VegetativePlotItemVmPercentageProperty turns the coverage's forest cover
 * layer code into a property name through the static layer map.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class VegetativeLayerCoverageValidationMetadata : ValidationMetadata
    {
        #region Fields

        /// <summary>
        /// Declared before the map below because static field initializers run in textual order;
        /// placed after it, this would still be null while the map reads its properties.
        /// </summary>
        private static readonly VegetativePlotItemVmMetadata _Metadata = new VegetativePlotItemVmMetadata();
        /// <summary>
        /// Maps each forest cover layer code to a plot item percentage property name; a layer code
        /// not listed here makes the lookup in VegetativePlotItemVmPercentageProperty throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, string> _VegetativePlotItemPercentageName = new Dictionary<string, string>()
        {
            { "C", _Metadata.HerbsPercentage.Property },
            { "B2", _Metadata.LowShrubsPercentage.Property },
            { "DR", _Metadata.RockPercentage.Property },
            { "DH", _Metadata.SoilPercentage.Property },
            { "B1", _Metadata.TallShrubsPercentage.Property },
            { "A", _Metadata.TreePercentage.Property },
            { "DW", _Metadata.WoodPercentage.Property },
        };

        #endregion

        public VegetativeLayerCoverageValidationMetadata()
            : base(typeof(SYDAFEN.Common.Domain.Data.VegetativeLayerCoverage))
        {
            VegetativeLayerCoverageMetadata coverageMetadata = new VegetativeLayerCoverageMetadata();

            // FloatMaximum is resolved with max set to 100, so for example 100.0 passes and 100.5
            // fails.
            Add(PropertyValidation.Correctable(
                 "BR3188",
                 DataExtensions.IdName,
                 ErrorType.Critical,
                 coverageMetadata.Percentage.Property,
                 SiteVisitFilter.CmiNfiVriNotYsm,
                 GetViewName,
                 "Vegetative Plot Item Vm",
                 VegetativePlotItemVmPercentageProperty,
                 Injector.Resolve<FloatMaximum>(Injector.IsParameter(100f, "max"))));
        }

        #region Methods

        /// <summary>
        /// Takes two lookups, coverage to plot item and plot item to plot measurement; only HAM
        /// gives "Herb And Moss", and every other measurement type gives "Tree And Shrub".
        /// </summary>
        private static string GetViewName(object instance)
        {
            IDomainProcessor domainProcessor = Injector.Resolve<IDomainProcessor>();
            var item = (SYDAFEN.Common.Domain.Data.VegetativeLayerCoverage)instance;
            var vegItem = domainProcessor.VegetativePlotItem(item.VegetativePlotItemId);
            var plotMeasurementId = vegItem.PlotMeasurementId;
            var plotMeasurement = domainProcessor.PlotMeasurement(plotMeasurementId);

            if (plotMeasurement.MeasurementType == PlotMeasurementType.HAM)
            {
                return "Herb And Moss";
            }
            else
            {
                return "Tree And Shrub";
            }
        }

        private static IEnumerable<string> VegetativePlotItemVmPercentageProperty(object instance)
        {
            var item = (SYDAFEN.Common.Domain.Data.VegetativeLayerCoverage)instance;
            // For example, layer "B1" yields the TallShrubsPercentage property name, so the error
            // is attached to that single property.
            string itemProperty = _VegetativePlotItemPercentageName[item.ForestCoverLayer];
            return new string[] { itemProperty };  
        }

        #endregion
    }
}
