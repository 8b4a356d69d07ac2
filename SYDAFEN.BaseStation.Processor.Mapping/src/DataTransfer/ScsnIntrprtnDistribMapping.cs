/*
 * Converts succession interpretation disturbance records both ways between the domain type and its
 * transfer object, registering one converter per direction under its (source type, target type)
 * pair.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SuccessionInterpretationDisturbanceDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.SuccessionInterpretationDisturbance;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class ScsnIntrprtnDistrbMapping : ObjectMapping
    {
        /// <summary>
        /// Each direction needs its own entry because the key pair is ordered, so (domain,
        /// transfer) and (transfer, domain) select different converters; a new dictionary is built
        /// on every read.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof (SuccessionInterpretationDisturbance), typeof (SuccessionInterpretationDisturbanceDataTransfer)), DomainToDataTransfer},
                {new MapKey(typeof (SuccessionInterpretationDisturbanceDataTransfer), typeof (SuccessionInterpretationDisturbance)), DataTransferToDomain}
            };

        /// <summary>
        /// Copies four fields onto an existing domain object, renaming DisturbanceCode to
        /// Disturbance and the two Guid fields to Id and SuccessionInterpretationId.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            SuccessionInterpretationDisturbanceDataTransfer scsnDistrbDto = (SuccessionInterpretationDisturbanceDataTransfer)dataTransfer;
            SuccessionInterpretationDisturbance scsnDistrb = (SuccessionInterpretationDisturbance)domain;
            scsnDistrb.Disturbance = scsnDistrbDto.DisturbanceCode;
            scsnDistrb.Rank = scsnDistrbDto.Rank;
            scsnDistrb.Id = scsnDistrbDto.SuccessionInterpretationDisturbanceGuid;
            scsnDistrb.SuccessionInterpretationId = scsnDistrbDto.SuccessionInterpretationGuid;
        }

        /// <summary>
        /// Mirrors DataTransferToDomain over the same four fields, so a domain object sent out and
        /// read back keeps its Disturbance, Rank and both ids unchanged.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            SuccessionInterpretationDisturbance scsnDistrb = (SuccessionInterpretationDisturbance)domain;
            SuccessionInterpretationDisturbanceDataTransfer scsnDistrbDto = (SuccessionInterpretationDisturbanceDataTransfer)dataTransfer;
            scsnDistrbDto.DisturbanceCode = scsnDistrb.Disturbance;
            scsnDistrbDto.Rank = scsnDistrb.Rank;
            scsnDistrbDto.SuccessionInterpretationDisturbanceGuid = scsnDistrb.Id;
            scsnDistrbDto.SuccessionInterpretationGuid = scsnDistrb.SuccessionInterpretationId;
        }
    }
}
