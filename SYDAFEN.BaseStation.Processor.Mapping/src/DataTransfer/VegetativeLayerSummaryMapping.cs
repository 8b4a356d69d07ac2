/*
 * Converts vegetative layer summaries between the domain and data-transfer types in both
 * directions. The two converters cast their untyped arguments and copy six fields each, running
 * both percentages through DoubleDecimal and linking the summary to its plot measurement through
 * VriSampleMeasurementGuid.
 */
namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Utility.Numerics;
    using DataTransfer = SYDAFEN.BaseStation.DataTransfer;

    public class VegetativeLayerSummaryMapping : ObjectMapping
    {
        /// <summary>
        /// Built anew on each read; each entry ties one direction's type pair to its converter.
        /// </summary>
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(VegetativeLayerSummary), typeof(DataTransfer.Object.VegetativeLayerSummary)), DomainToDataTransfer },
                    { new MapKey(typeof(DataTransfer.Object.VegetativeLayerSummary), typeof(VegetativeLayerSummary)), DataTransferToDomain },
                };
            }
        }

        /// <summary>
        /// Fills an existing domain object; PlotMeasurementId comes from VriSampleMeasurementGuid,
        /// and comments are copied with no blank-to-null handling.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            DataTransfer.Object.VegetativeLayerSummary dt = (DataTransfer.Object.VegetativeLayerSummary)dataTransfer;
            VegetativeLayerSummary d = (VegetativeLayerSummary)domain;

            d.Comments = dt.CommentText;
            d.EstimatedTotalPercent = dt.EstimatedTotalPercent.DoubleDecimal();
            d.ForestCoverLayer = dt.ForestCoverLayerCode;
            d.MeasuredTotalPercent = dt.MeasuredTotalPercent.DoubleDecimal();
            d.Id = dt.VegetativeLayerSummaryGuid;
            d.PlotMeasurementId = dt.VriSampleMeasurementGuid;
        }

        /// <summary>
        /// Writes the same six fields back; passing the wrong object type for either argument
        /// throws InvalidCastException at the casts.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            VegetativeLayerSummary d = (VegetativeLayerSummary)domain;
            DataTransfer.Object.VegetativeLayerSummary dt = (DataTransfer.Object.VegetativeLayerSummary)dataTransfer;

            dt.CommentText = d.Comments;
            dt.EstimatedTotalPercent = d.EstimatedTotalPercent.DoubleDecimal();
            dt.ForestCoverLayerCode = d.ForestCoverLayer;
            dt.MeasuredTotalPercent = d.MeasuredTotalPercent.DoubleDecimal();
            dt.VegetativeLayerSummaryGuid = d.Id;
            dt.VriSampleMeasurementGuid = d.PlotMeasurementId;
        }
    }
}
