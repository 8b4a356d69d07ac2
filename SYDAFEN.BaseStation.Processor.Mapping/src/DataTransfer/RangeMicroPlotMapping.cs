/*
 * Converts a range micro plot and its layers between the domain and data transfer RangeMicroPlot
 * types. Most fields are copied directly. The collected flag is a boolean on the transfer side:
 * ToYorN converts it inbound and IsYes reads it back outbound. The forage degree code passes
 * through EmptyAsNull outbound. Mapper converts the layer collection into the domain's
 * IIdSelfTrackingCollection or the transfer side's ICollection.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using Object = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class RangeMicroPlotMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(Common.Domain.Data.RangeMicroPlot), typeof(Object.RangeMicroPlot)), DomainToDataTransfer},
                {new MapKey(typeof(Object.RangeMicroPlot), typeof(Common.Domain.Data.RangeMicroPlot)), DataTransferToDomain}
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            Object.RangeMicroPlot rangeMicroPlot = (Object.RangeMicroPlot) dataTransfer;
            Common.Domain.Data.RangeMicroPlot rmp = (Common.Domain.Data.RangeMicroPlot) domain;

            rmp.ForageDegree = rangeMicroPlot.HerbaceousForageDgreCode;
            rmp.MeasuredArea = rangeMicroPlot.MeasuredPlotArea;
            // Collected takes whatever ToYorN yields for the boolean CollectedInd. Outbound, IsYes
            // turns it back into a boolean, so the round trip depends on the two helpers agreeing.
            rmp.Collected = rangeMicroPlot.CollectedInd.ToYorN();
            rmp.Number = rangeMicroPlot.PlotNumber;
            rmp.RangeMeasurementId = rangeMicroPlot.RangeMeasurementGuid;
            rmp.Id = rangeMicroPlot.RangeMicroPlotGuid;
            rmp.TransectId = rangeMicroPlot.VriTransectGuid;
            rmp.Layers = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.RangeMicroPlotLayer>>(rangeMicroPlot.RangeMicroPlotLayers);
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            Common.Domain.Data.RangeMicroPlot rmp = (Common.Domain.Data.RangeMicroPlot) domain;
            Object.RangeMicroPlot rangeMicroPlot = (Object.RangeMicroPlot) dataTransfer;

            // Only the outbound path applies EmptyAsNull to the forage degree; inbound,
            // HerbaceousForageDgreCode is copied as it arrives.
            rangeMicroPlot.HerbaceousForageDgreCode = rmp.ForageDegree.EmptyAsNull();
            rangeMicroPlot.MeasuredPlotArea = rmp.MeasuredArea;
            rangeMicroPlot.CollectedInd = rmp.Collected.IsYes();
            rangeMicroPlot.PlotNumber = rmp.Number;
            rangeMicroPlot.RangeMeasurementGuid = rmp.RangeMeasurementId;
            rangeMicroPlot.RangeMicroPlotGuid = rmp.Id;
            rangeMicroPlot.VriTransectGuid = rmp.TransectId;
            rangeMicroPlot.RangeMicroPlotLayers = Mapper.Map<ICollection<Object.RangeMicroPlotLayer>>(rmp.Layers);
        }
    }
}
