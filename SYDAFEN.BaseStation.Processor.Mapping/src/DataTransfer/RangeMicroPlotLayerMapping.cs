/*
 * Copies a range micro plot layer's identifier, layer code, oven dry weight and parent micro plot
 * identifier between the domain and data transfer RangeMicroPlotLayer types. Both converters are
 * plain field-for-field copies with no conversion or defaults, so whatever each side holds,
 * including any null values, reaches the other side unchanged.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using Object = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class RangeMicroPlotLayerMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(Common.Domain.Data.RangeMicroPlotLayer), typeof(Object.RangeMicroPlotLayer)), DomainToDataTransfer},
                {new MapKey(typeof(Object.RangeMicroPlotLayer), typeof(Common.Domain.Data.RangeMicroPlotLayer)), DataTransferToDomain}
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            Object.RangeMicroPlotLayer rangeMicroPlotLayer = (Object.RangeMicroPlotLayer) dataTransfer;
            Common.Domain.Data.RangeMicroPlotLayer rmpl = (Common.Domain.Data.RangeMicroPlotLayer) domain;

            rmpl.Id = rangeMicroPlotLayer.RangeMicroPlotLayerGuid;
            rmpl.Code = rangeMicroPlotLayer.MicroPlotLayerCode;
            rmpl.Weight = rangeMicroPlotLayer.OvenDryWeight;
            rmpl.RangeMicroPlotId = rangeMicroPlotLayer.RangeMicroPlotGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            Common.Domain.Data.RangeMicroPlotLayer rmpl = (Common.Domain.Data.RangeMicroPlotLayer) domain;
            Object.RangeMicroPlotLayer rangeMicroPlotLayer = (Object.RangeMicroPlotLayer) dataTransfer;

            rangeMicroPlotLayer.RangeMicroPlotLayerGuid = rmpl.Id;
            rangeMicroPlotLayer.MicroPlotLayerCode = rmpl.Code;
            // Weight on the domain side and OvenDryWeight on the transfer side carry the same
            // value. Unlike the range measurement weights, no SingleDecimal step is applied here.
            rangeMicroPlotLayer.OvenDryWeight = rmpl.Weight;
            rangeMicroPlotLayer.RangeMicroPlotGuid = rmpl.RangeMicroPlotId;
        }
    }
}
