/*
 * Copies succession interpretation tree species records between the domain type and the transfer
 * object in both directions. Each direction is a separate converter, keyed by its ordered (source
 * type, target type) pair.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SuccessionInterpretationTreeSpeciesDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.SuccessionInterpretationTreeSpecies;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class ScsnIntrprtnTreeSppMapping : ObjectMapping
    {
        /// <summary>
        /// Rebuilt as a new dictionary each time the property is read.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof (SuccessionInterpretationTreeSpecies), typeof (SuccessionInterpretationTreeSpeciesDataTransfer)), DomainToDataTransfer},
                {new MapKey(typeof (SuccessionInterpretationTreeSpeciesDataTransfer), typeof (SuccessionInterpretationTreeSpecies)), DataTransferToDomain}
            };

        /// <summary>
        /// Writes five fields into the supplied domain object and translates the transfer names on
        /// the way: CurrencyCode becomes Currency, TreeSpeciesCode becomes Species, and the two
        /// Guids become Id and SuccessionInterpretationId.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            SuccessionInterpretationTreeSpeciesDataTransfer scsnTreeSppDto = (SuccessionInterpretationTreeSpeciesDataTransfer)dataTransfer;
            SuccessionInterpretationTreeSpecies scsnTreeSpp = (SuccessionInterpretationTreeSpecies)domain;
            scsnTreeSpp.Currency = scsnTreeSppDto.CurrencyCode;
            scsnTreeSpp.Id = scsnTreeSppDto.SuccessionInterpretationTreeSpeciesGuid;
            scsnTreeSpp.SequenceNumber = scsnTreeSppDto.SequenceNumber;
            scsnTreeSpp.Species = scsnTreeSppDto.TreeSpeciesCode;
            scsnTreeSpp.SuccessionInterpretationId = scsnTreeSppDto.SuccessionInterpretationGuid;
        }

        /// <summary>
        /// Covers exactly the same five fields in reverse, so a round trip keeps SequenceNumber and
        /// the ids intact. A property added to only one of the two methods would be lost on the
        /// other leg.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            SuccessionInterpretationTreeSpecies scsnTreeSpp = (SuccessionInterpretationTreeSpecies)domain;
            SuccessionInterpretationTreeSpeciesDataTransfer scsnTreeSppDto = (SuccessionInterpretationTreeSpeciesDataTransfer)dataTransfer;
            scsnTreeSppDto.CurrencyCode = scsnTreeSpp.Currency;
            scsnTreeSppDto.SuccessionInterpretationTreeSpeciesGuid = scsnTreeSpp.Id;
            scsnTreeSppDto.SequenceNumber = scsnTreeSpp.SequenceNumber;
            scsnTreeSppDto.TreeSpeciesCode = scsnTreeSpp.Species;
            scsnTreeSppDto.SuccessionInterpretationGuid = scsnTreeSpp.SuccessionInterpretationId;
        }
    }
}
