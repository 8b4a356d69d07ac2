/*
 * Converts the species-composition rows of an ocular layer between domain and transfer form. Each
 * converter casts its arguments and fills a target the caller has created.
 */
using Dto = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using System;
using System.Collections.Generic;
using Domain = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer {
    public class LayerTreeSpeciesMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {

        {
            new MapKey(typeof(Domain.OcularLayerTreeSpecies), typeof(Dto.LayerTreeSpecies)),
            new Converter(DomainToDataTransfer)
        }, {
            new MapKey(typeof(Dto.LayerTreeSpecies), typeof(Domain.OcularLayerTreeSpecies)),
            new Converter(DataTransferToDomain)
        }

    };

        /// <summary>
        /// Import never reads LayerTreeSpeciesTypeCode, so any type code a transfer row carries is
        /// dropped.
        /// </summary>
        public void DataTransferToDomain(Object dataTransfer, Object domain) {
            var source = (Dto.LayerTreeSpecies)dataTransfer;
            var target = (Domain.OcularLayerTreeSpecies)domain;

            // LayerGuid links each row to its parent layer as OcularLayerId, and
            // LayerSpeciesSequence is carried into Sequence and back again unchanged.
            target.Id = source.LayerTreeSpeciesGuid;
            target.Sequence = source.LayerSpeciesSequence;
            target.OcularLayerId = source.LayerGuid;
            target.SpeciesPercent = source.SpeciesCompositionPercent;
            target.Species = source.TreeSpeciesCode;
        }
        public void DomainToDataTransfer(Object domain, Object dataTransfer) {
            var source = (Domain.OcularLayerTreeSpecies)domain;
            var target = (Dto.LayerTreeSpecies)dataTransfer;

            target.LayerTreeSpeciesGuid = source.Id;
            target.LayerSpeciesSequence = source.Sequence;
            target.LayerGuid = source.OcularLayerId;
            // Every exported row is stamped with the fixed type "Ocular", so a row that was
            // imported with another type code goes back out as "Ocular".
            target.LayerTreeSpeciesTypeCode = "Ocular";
            target.SpeciesCompositionPercent = source.SpeciesPercent;
            target.TreeSpeciesCode = source.Species;
        }
    }
}
