/*
 * Caps the Percentage of a VegetativeLayerCoverage at 100 and names a matching view-model property
 * for the error. Two static callbacks are handed to the rule, and each takes the instance being
 * validated. GetViewName walks from the coverage to its plot item and then to the plot measurement
 * to choose between Tree And Shrub and Herb And Moss. VegetativePlotItemVmPercentageProperty maps
 * the coverage's ForestCoverLayer code to one percentage property of the plot item view model.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Validation metadata for the VegativeLayerCoverage class.
    /// </summary>
    public class VegetativeLayerCoverageValidationMetadata
        : Core.ValidationMetadata
    {
        /// <summary>
        /// Declared before the dictionary because static field initializers run in textual order
        /// and the dictionary reads from this field.
        /// </summary>
        private static readonly VegetativePlotItemVmMetadata _Metadata = new VegetativePlotItemVmMetadata();

        /// <summary>
        /// Maps the seven ForestCoverLayer codes to the Property of the matching percentage on
        /// VegetativePlotItemVmMetadata; for example B2 resolves to the LowShrubsPercentage
        /// property.
        /// </summary>
        private static readonly Dictionary<string, string> _VegetativePlotItemPercentageName = new Dictionary<string, string>()
        {
            {"C", _Metadata.HerbsPercentage.Property},
            {"B2", _Metadata.LowShrubsPercentage.Property},
            {"DR", _Metadata.RockPercentage.Property},
            {"DH", _Metadata.SoilPercentage.Property},
            {"B1", _Metadata.TallShrubsPercentage.Property},
            {"A", _Metadata.TreePercentage.Property},
            {"DW", _Metadata.WoodPercentage.Property}
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        public VegetativeLayerCoverageValidationMetadata()
            : base(typeof(VegetativeLayerCoverage))
        {
            // BR3188 registers with DataExtensions.IdName and the Property form of Percentage, so
            // a coverage of 105 exceeds the maximum of 100 and fails with CannotSave.
            var _viewMetadata = new VegetativeLayerCoverageMetadata();
            
            // BR3188
            Add(
                PropertyValidation.Correctable(
                    "BR3188",
                    DataExtensions.IdName,
                    ErrorType.CannotSave,
                    _viewMetadata.Percentage.Property,
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    GetViewName,
                    "Vegetative Plot Item Vm",
                    VegetativePlotItemVmPercentageProperty,
                    Injector.Resolve<FloatMaximum>(
                        Injector.IsParameter(100f, "max"))));
        }

        private static string GetViewName(
            object instance)
        {
            // The processor is resolved on each call, and the method keeps no state of its own.
            var processor = Injector.Resolve<IDomainProcessor>();

            var vegetativeItemId = ((VegetativeLayerCoverage)instance).VegetativePlotItemId;

            // Two lookups are needed because the coverage only holds its plot item id; the
            // measurement type lives on the PlotMeasurement reached through the item's
            // PlotMeasurementId.
            var measurementId = processor.VegetativePlotItem(vegetativeItemId).PlotMeasurementId;

            // Any measurement type other than HerbAndMoss yields Tree And Shrub.
            if (processor.PlotMeasurement(measurementId).MeasurementType != PlotMeasurementType.HerbAndMoss)
            {
                return "Tree And Shrub";
            }

            return "Herb And Moss";
        }

        private static IEnumerable<string> VegetativePlotItemVmPercentageProperty(
            object instance)
        {
            // A layer code missing from the table makes the indexer throw KeyNotFoundException;
            // with ForestCoverLayer A the result is a one-element array holding the TreePercentage
            // property.
            var propery = _VegetativePlotItemPercentageName[((VegetativeLayerCoverage)instance).ForestCoverLayer];
            return new[] { propery };
        }
    }
}
