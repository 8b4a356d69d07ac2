/*
 * Converts vegetative layer coverages between the domain and data-transfer types, registering one
 * converter for each direction in Mappings. Both directions copy the same five fields, passing
 * average height and percentage through DoubleDecimal and pairing the domain Id with
 * VegetativeLayerCoverageGuid.
 */
namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Utility.Numerics;
    using DataTransfer = SYDAFEN.BaseStation.DataTransfer;

    public class VegetativeLayerCoverageMapping : ObjectMapping
    {
        /// <summary>
        /// A fresh dictionary is built on every read; the type pair chooses which method below
        /// runs.
        /// </summary>
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(VegetativeLayerCoverage), typeof(DataTransfer.Object.VegetativeLayerCoverage)), DomainToDataTransfer },
                    { new MapKey(typeof(DataTransfer.Object.VegetativeLayerCoverage), typeof(VegetativeLayerCoverage)), DataTransferToDomain },
                };
            }
        }

        /// <summary>
        /// VegetativePlotItemId comes from the row's own VegetativeSampleItemGuid; nothing here
        /// checks it against the parent item whose collection VegetativeSampleItemMapping maps.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            DataTransfer.Object.VegetativeLayerCoverage dt = (DataTransfer.Object.VegetativeLayerCoverage)dataTransfer;
            VegetativeLayerCoverage d = (VegetativeLayerCoverage)domain;

            d.AverageHeight = dt.AverageHeight.DoubleDecimal();
            d.ForestCoverLayer = dt.ForestCoverLayerCode;
            d.Percentage = dt.Percentage.DoubleDecimal();
            d.Id = dt.VegetativeLayerCoverageGuid;
            d.VegetativePlotItemId = dt.VegetativeSampleItemGuid;
        }

        /// <summary>
        /// Mirrors DataTransferToDomain; ForestCoverLayer is copied as is, with no blank-to-null
        /// step.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            VegetativeLayerCoverage d = (VegetativeLayerCoverage)domain;
            DataTransfer.Object.VegetativeLayerCoverage dt = (DataTransfer.Object.VegetativeLayerCoverage)dataTransfer;

            dt.AverageHeight = d.AverageHeight.DoubleDecimal();
            dt.ForestCoverLayerCode = d.ForestCoverLayer;
            dt.Percentage = d.Percentage.DoubleDecimal();
            dt.VegetativeLayerCoverageGuid = d.Id;
            dt.VegetativeSampleItemGuid = d.VegetativePlotItemId;
        }
    }
}
