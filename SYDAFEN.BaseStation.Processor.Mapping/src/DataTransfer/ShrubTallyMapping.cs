/*
 * Maps shrub tally records between the domain model and the transfer object in both directions,
 * renaming fields along the way: Number becomes SequenceNumber, Extance becomes ShrubExtantCode
 * and PlotMeasurementId becomes VriSampleMeasurementGuid.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using ShrubTallyDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.ShrubTally;
namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class ShrubTallyMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof (ShrubTally), typeof (ShrubTallyDataTransfer)), DomainToDto},
                {new MapKey(typeof (ShrubTallyDataTransfer), typeof (ShrubTally)), DtoToDomain}
            };

        /// <summary>
        /// Fills the supplied transfer object with seven fields; the stem count is the only value
        /// that is changed rather than copied.
        /// </summary>
        public void DomainToDto(object domain, object entity)
        {
            ShrubTally shrubTally = (ShrubTally)domain;
            ShrubTallyDataTransfer shrubTallyDataTransfer = (ShrubTallyDataTransfer)entity;
            shrubTallyDataTransfer.BasalDiameterClassCode = shrubTally.BasalDiameterClass;
            // A missing Frequency is sent as 0, and DtoToDomain copies that 0 straight back, so
            // null does not survive a round trip: Frequency null gives NumberOfStems 0, which
            // returns as Frequency 0.
            shrubTallyDataTransfer.NumberOfStems = shrubTally.Frequency ?? 0;
            shrubTallyDataTransfer.SequenceNumber = shrubTally.Number;
            shrubTallyDataTransfer.ShrubExtantCode = shrubTally.Extance;
            shrubTallyDataTransfer.ShrubTallyGuid = shrubTally.Id;
            shrubTallyDataTransfer.VriSampleMeasurementGuid = shrubTally.PlotMeasurementId;
            shrubTallyDataTransfer.VegetativeSpeciesCode = shrubTally.Species;
        }

        /// <summary>
        /// Copies every field straight across with no defaulting, and a wrong argument type fails
        /// at the casts with InvalidCastException.
        /// </summary>
        public void DtoToDomain(object entity, object domain)
        {
            ShrubTallyDataTransfer shrubTallyDataTransfer = (ShrubTallyDataTransfer)entity;
            ShrubTally shrubTally = (ShrubTally)domain;
            shrubTally.Id = shrubTallyDataTransfer.ShrubTallyGuid;
            shrubTally.BasalDiameterClass = shrubTallyDataTransfer.BasalDiameterClassCode;
            shrubTally.Extance = shrubTallyDataTransfer.ShrubExtantCode;
            shrubTally.Frequency = shrubTallyDataTransfer.NumberOfStems;
            shrubTally.Number = shrubTallyDataTransfer.SequenceNumber;
            shrubTally.Species = shrubTallyDataTransfer.VegetativeSpeciesCode;
            shrubTally.PlotMeasurementId = shrubTallyDataTransfer.VriSampleMeasurementGuid;
        }
    }

}
