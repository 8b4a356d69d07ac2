/*
 * Adds two correctable warnings for vegetative layer summaries, on estimated and on measured total
 * percent. Each is checked against a float maximum of 100 under the CmiNfiVriNotYsm site visit
 * filter. For each instance, the reported view name comes from the plot measurement type. The
 * reported property name comes from the row's ForestCoverLayer code, looked up in one of two
 * static tables of view-model metadata names.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology {
  public class VegetativeLayerSummaryValidationMetadata : ValidationMetadata {
    public VegetativeLayerSummaryValidationMetadata() : base( typeof(VegetativeLayerSummary) ) {
      var metadata = new VegetativeLayerSummaryMetadata();
      // Each rule resolves its own FloatMaximum instance, with the "max" parameter set to 100.0f.
      Add(
        PropertyValidation.Correctable( "BR3190", ErrorType.Warning, metadata.EstimatedTotalPercent,
                                        SiteVisitFilter.CmiNfiVriNotYsm, GetViewName, EstimatedPercentagePropertyName, Injector.Resolve<FloatMaximum>( Injector.IsParameter( 100.0f, "max" ) ) ) );
      Add(
        PropertyValidation.Correctable( "BR3189", ErrorType.Warning, metadata.MeasuredTotalPercent,
                                        SiteVisitFilter.CmiNfiVriNotYsm, GetViewName, MeasuredPercentagePropertyName,  Injector.Resolve<FloatMaximum>( Injector.IsParameter( 100.0f, "max" ) ) ) );
    }

    /// <summary>
    /// The Dictionary indexer throws KeyNotFoundException for a ForestCoverLayer code outside the
    /// seven keys, and ArgumentNullException for a null code.
    /// </summary>
    private static IEnumerable<string> EstimatedPercentagePropertyName( object instance ) {
      string name = VegetativeLayerEstimated[ ( (VegetativeLayerSummary)instance ).ForestCoverLayer ];
      return new[] { name };
    }

    /// <summary>
    /// Looks up the plot measurement by id on every call; HAM gives "Herb And Moss", and every
    /// other type gives "Tree And Shrub".
    /// </summary>
    private static string GetViewName( object instance ) {
      var plotMeasurement = Injector.Resolve<IDomainProcessor>().PlotMeasurement( ( (VegetativeLayerSummary)instance ).PlotMeasurementId );
      return plotMeasurement.MeasurementType != PlotMeasurementType.HAM ? "Tree And Shrub" : "Herb And Moss";
    }

    private static IEnumerable<string> MeasuredPercentagePropertyName( object instance ) {
      string name = _VegetativeLayerMeasured[ ( (VegetativeLayerSummary)instance ).ForestCoverLayer ];
      return new[] { name };
    }

    /// <summary>
    /// Must stay declared above both tables, because static initializers run in text order; moved
    /// below them, it would still be null while the tables read their names.
    /// </summary>
    private static readonly VegetativeLayerSummaryVmMetadata _Metadata = new VegetativeLayerSummaryVmMetadata();

    private static readonly Dictionary<string, string> _VegetativeLayerMeasured = new Dictionary<string, string> {
      { "C", _Metadata.HerbsMeasuredPercentage.Name },
      { "B2", _Metadata.LowShrubsMeasuredPercentage.Name },
      { "DR", _Metadata.RockMeasuredPercentage.Name },
      { "DH", _Metadata.SoilMeasuredPercentage.Name },
      { "B1", _Metadata.TallShrubsMeasuredPercentage.Name },
      { "A", _Metadata.TreeMeasuredPercentage.Name },
      { "DW", _Metadata.WoodMeasuredPercentage.Name }
    };

    /// <summary>
    /// Uses the same seven layer codes as the measured table, mapped to the estimated-percentage
    /// names instead.
    /// </summary>
    private static readonly Dictionary<string, string> VegetativeLayerEstimated = new Dictionary<string, string> {
      { "C", _Metadata.HerbsEstimatedPercentage.Name },
      { "B2", _Metadata.LowShrubsEstimatedPercentage.Name },
      { "DR", _Metadata.RockEstimatedPercentage.Name },
      { "DH", _Metadata.SoilEstimatedPercentage.Name },
      { "B1", _Metadata.TallShrubsEstimatedPercentage.Name },
      { "A", _Metadata.TreeEstimatedPercentage.Name },
      { "DW", _Metadata.WoodEstimatedPercentage.Name }
    };
  }
}
