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
    /// <summary>
    /// Two-way conversion for a soil sample and its horizons.
    /// </summary>
    public class SoilSampleMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SoilSample), typeof(DT.SoilSample)), DomainToDataTransfer }, { new MapKey(typeof(DT.SoilSample), typeof(DomainData.SoilSample)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object entity, object domain)
        {
            var d = (DT.SoilSample)entity;
            var m = (DomainData.SoilSample)domain;

            m.Id = d.SoilSampleGuid;
            m.BottomDepth = d.SampleBottomDepth;
            m.HorizonMeasurementType = d.HorizonMeasurementTypeCode;
            // The horizons are converted through the Mapper, so SoilHorizonMapping must be
            // registered for this line to work.
            m.Horizons = Mapper.Map<IIdSelfTrackingCollection<DomainData.SoilHorizon>>(d.SoilSampleHorizons);
            m.Length = d.SampleLength;
            m.Location = d.SoilPitLocationCode;
            m.Method = d.SoilSampleMethodCode;
            m.Number = d.SampleNumber;
            m.PlotMeasurementId = d.VriSampleMeasurementGuid;
            m.TopDepth = d.SampleTopDepth;
            m.SampleType = d.SoilSampleTypeCode;
            m.Width = d.SampleWidth;
        }

        public void DomainToDataTransfer(object domain, object entity)
        {
            var d = (DomainData.SoilSample)domain;
            var d2 = (DT.SoilSample)entity;

            d2.SoilSampleGuid = d.Id;
            d2.HorizonMeasurementTypeCode = d.HorizonMeasurementType;
            // Nullable dimensions become their default value when sent, so a missing depth, length
            // or width arrives as zero.
            d2.SampleBottomDepth = d.BottomDepth.GetValueOrDefault();
            d2.SoilSampleHorizons = Mapper.Map<ICollection<DT.SoilSampleHorizon>>(d.Horizons);
            d2.SampleLength = d.Length.GetValueOrDefault();
            d2.SoilPitLocationCode = d.Location;
            d2.SoilSampleMethodCode = d.Method;
            d2.SampleNumber = d.Number;
            d2.VriSampleMeasurementGuid = d.PlotMeasurementId;
            d2.SampleTopDepth = d.TopDepth.GetValueOrDefault();
            d2.SoilSampleTypeCode = d.SampleType;
            // Volume is sent but never read back, so a round trip loses it and the domain value
            // has to be set some other way.
            d2.SampleVolume = d.Volume.GetValueOrDefault();
            d2.SampleWidth = d.Width.GetValueOrDefault();
        }
    }
}
