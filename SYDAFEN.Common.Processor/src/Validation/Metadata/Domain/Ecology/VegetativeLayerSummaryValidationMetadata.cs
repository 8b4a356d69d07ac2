/*
 * Caps the estimated and measured total percentages of a VegetativeLayerSummary at 100, both as
 * CannotSave errors under CmiNfiVriNotYsm. Instead of fixed labels, each registration is given
 * GetViewName, which reads the summary's plot measurement and picks Tree And Shrub unless the type
 * is HerbAndMoss. Each also gets a property-name callback that looks up the summary's
 * ForestCoverLayer in the estimated or the measured table to name one field of
 * VegetativeLayerSummaryVmMetadata.
 */
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Validation metadata for the VegativeLayerSummary class.
    /// </summary>
    public class VegetativeLayerSummaryValidationMetadata
        : Core.ValidationMetadata
    {
        /// <summary>
        /// Must stay declared before the two dictionaries, since static initializers run top to
        /// bottom and both tables read from it.
        /// </summary>
        private static readonly VegetativeLayerSummaryVmMetadata _Metadata = new VegetativeLayerSummaryVmMetadata();

        /// <summary>
        /// These tables store each property's Name, whereas the coverage metadata stores Property;
        /// keys are the seven layer codes and each value names a measured-percentage field, for
        /// example DW maps to WoodMeasuredPercentage.
        /// </summary>
        private static readonly Dictionary<string, string> _VegetativeLayerMeasured = new Dictionary<string, string>()
        {
            {"C", _Metadata.HerbsMeasuredPercentage.Name},
            {"B2", _Metadata.LowShrubsMeasuredPercentage.Name},
            {"DR", _Metadata.RockMeasuredPercentage.Name},
            {"DH", _Metadata.SoilMeasuredPercentage.Name},
            {"B1", _Metadata.TallShrubsMeasuredPercentage.Name},
            {"A", _Metadata.TreeMeasuredPercentage.Name},
            {"DW", _Metadata.WoodMeasuredPercentage.Name}
        };

        /// <summary>
        /// Holds the same seven keys as the measured table, pointing at the estimated-percentage
        /// fields; keeping both key sets equal lets both rules accept the same layer codes.
        /// </summary>
        private static readonly Dictionary<string, string> VegetativeLayerEstimated = new Dictionary<string, string>()
        {
            {"C", _Metadata.HerbsEstimatedPercentage.Name},
            {"B2", _Metadata.LowShrubsEstimatedPercentage.Name},
            {"DR", _Metadata.RockEstimatedPercentage.Name},
            {"DH", _Metadata.SoilEstimatedPercentage.Name},
            {"B1", _Metadata.TallShrubsEstimatedPercentage.Name},
            {"A", _Metadata.TreeEstimatedPercentage.Name},
            {"DW", _Metadata.WoodEstimatedPercentage.Name}
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        public VegetativeLayerSummaryValidationMetadata()
            : base(typeof(VegetativeLayerSummary))
        {
            var _viewMetadata = new VegetativeLayerSummaryMetadata();

            // BR3190
            Add(
                PropertyValidation.Correctable(
                    "BR3190",
                    ErrorType.CannotSave,
                    _viewMetadata.EstimatedTotalPercent,
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    GetViewName,
                    EstimatedPercentagePropertyName,
                    Injector.Resolve<FloatMaximum>(
                        Injector.IsParameter(100f, "max"))));

            // BR3189
            Add(
                PropertyValidation.Correctable(
                    "BR3189",
                    ErrorType.CannotSave,
                    _viewMetadata.MeasuredTotalPercent,
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    GetViewName,
                    MeasuredPercentagePropertyName,
                    Injector.Resolve<FloatMaximum>(
                        Injector.IsParameter(100f, "max"))));
        }

        /// <summary>
        /// Used by BR3190; a summary with ForestCoverLayer C returns the HerbsEstimatedPercentage
        /// name.
        /// </summary>
        private static IEnumerable<string> EstimatedPercentagePropertyName(
            object instance)
        {
            // An unknown layer code makes the dictionary indexer throw KeyNotFoundException, and a
            // null code throws ArgumentNullException.
            var propery = VegetativeLayerEstimated[((VegetativeLayerSummary)instance).ForestCoverLayer];
            return new[] { propery };
        }

        /// <summary>
        /// The summary carries PlotMeasurementId directly, so one processor lookup is enough here,
        /// where the coverage version first goes through the plot item.
        /// </summary>
        private static string GetViewName(
            object instance)
        {
            var processor = Injector.Resolve<IDomainProcessor>();

            var measurementId = ((VegetativeLayerSummary)instance).PlotMeasurementId;

            // Every measurement type other than HerbAndMoss falls through to Tree And Shrub.
            if (processor.PlotMeasurement(measurementId).MeasurementType != PlotMeasurementType.HerbAndMoss)
            {
                return "Tree And Shrub";
            }

            return "Herb And Moss";
        }

        private static IEnumerable<string> MeasuredPercentagePropertyName(
            object instance)
        {
            // Used by BR3189; for example B1 returns the TallShrubsMeasuredPercentage name, and an
            // unknown code throws as in the estimated lookup.
            var propery = _VegetativeLayerMeasured[((VegetativeLayerSummary)instance).ForestCoverLayer];
            return new[] { propery };
        }
    }
}
