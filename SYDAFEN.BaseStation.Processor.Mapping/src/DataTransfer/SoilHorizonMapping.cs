/*
 * Copies soil sample horizon records between the transfer SoilSampleHorizon and the domain
 * SoilHorizon, whose type names differ. Each direction copies the designation, the horizon's own
 * identifier and the identifier of the owning soil sample, so a round trip leaves all three
 * unchanged. These are the element types that SoilSampleMapping passes to Mapper for its Horizons
 * collection.
 */
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SoilHorizonMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            // A new dictionary is built on each read of the property.
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SoilHorizon), typeof(DT.SoilSampleHorizon)), DomainToDataTransfer }, { new MapKey(typeof(DT.SoilSampleHorizon), typeof(DomainData.SoilHorizon)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object entity, object domain)
        {
            var source = (DT.SoilSampleHorizon)entity;
            var target = (DomainData.SoilHorizon)domain;

            target.Designation = source.HorizonDesignation;
            target.Id = source.SoilSampleHorizonGuid;
            target.SoilSampleId = source.SoilSampleGuid;
        }

        public void DomainToDataTransfer(object domain, object entity)
        {
            var source = (DomainData.SoilHorizon)domain;
            var target = (DT.SoilSampleHorizon)entity;

            target.HorizonDesignation = source.Designation;
            target.SoilSampleGuid = source.SoilSampleId;
            target.SoilSampleHorizonGuid = source.Id;
        }
    }
}
