/*
 * Converts soil samples, including their horizon collection, between transfer and domain objects.
 * Inbound, dimensions and depths are copied as they arrive. Outbound, the nullable domain values
 * for depths, length, width and volume are filled with GetValueOrDefault. The horizons go through
 * Mapper, using the element pair that SoilHorizonMapping registers.
 */
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SoilSampleMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SoilSample), typeof(DT.SoilSample)), DomainToDataTransfer }, { new MapKey(typeof(DT.SoilSample), typeof(DomainData.SoilSample)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object entity, object domain)
        {
            var source = (DT.SoilSample)entity;
            var target = (DomainData.SoilSample)domain;

            target.Id = source.SoilSampleGuid;
            target.BottomDepth = source.SampleBottomDepth;
            target.HorizonMeasurementType = source.HorizonMeasurementTypeCode;
            // The horizon collection that Mapper returns replaces the target's Horizons rather
            // than merging into it.
            target.Horizons = Mapper.Map<IIdSelfTrackingCollection<DomainData.SoilHorizon>>(source.SoilSampleHorizons);
            target.Length = source.SampleLength;
            target.Location = source.SoilPitLocationCode;
            target.Method = source.SoilSampleMethodCode;
            target.Number = source.SampleNumber;
            // PlotMeasurementId is read from VriSampleMeasurementGuid here and written back to the
            // same field outbound.
            target.PlotMeasurementId = source.VriSampleMeasurementGuid;
            target.TopDepth = source.SampleTopDepth;
            target.SampleType = source.SoilSampleTypeCode;
            target.Width = source.SampleWidth;
        }

        public void DomainToDataTransfer(object domain, object entity)
        {
            var source = (DomainData.SoilSample)domain;
            var target = (DT.SoilSample)entity;

            target.SoilSampleGuid = source.Id;
            target.HorizonMeasurementTypeCode = source.HorizonMeasurementType;
            // A null domain value becomes 0 here and in the dimension lines below. For example, a
            // null Width is sent as SampleWidth 0 and comes back in as Width 0 rather than null.
            target.SampleBottomDepth = source.BottomDepth.GetValueOrDefault();
            target.SoilSampleHorizons = Mapper.Map<ICollection<DT.SoilSampleHorizon>>(source.Horizons);
            target.SampleLength = source.Length.GetValueOrDefault();
            target.SoilPitLocationCode = source.Location;
            target.SoilSampleMethodCode = source.Method;
            target.SampleNumber = source.Number;
            target.VriSampleMeasurementGuid = source.PlotMeasurementId;
            target.SampleTopDepth = source.TopDepth.GetValueOrDefault();
            target.SoilSampleTypeCode = source.SampleType;
            // Volume is written only in this direction; DataTransferToDomain does not read
            // SampleVolume, so inbound mapping leaves the domain Volume as it was.
            target.SampleVolume = source.Volume.GetValueOrDefault();
            target.SampleWidth = source.Width.GetValueOrDefault();
        }
    }
}
