/*
 * Converts small woody debris tallies between domain and entity form, including the link to the
 * parent measurement. SmallWoodyDebrisMeasurementMapping maps a measurement's tallies and this
 * class maps a tally's measurement, so the two would call each other repeatedly. The per-thread
 * mappingParent flag and MapParent break that loop by letting only the outermost tally on a thread
 * map its parent. Class, PieceCount, the measurement id and TransectId are copied as plain values
 * in both directions.
 */
using System;
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SmallWoodyDebrisTallyMapping : CommentedMapping
    {
        // Set while a parent measurement is being mapped from a tally on this thread.
        [ThreadStatic]
        private static bool mappingParent;

        /// <summary>
        /// Maps a tally's parent measurement unless a parent is already being mapped from a tally
        /// on this thread, so the parent and its tallies do not map each other without end.
        /// </summary>
        private static void MapParent(Action map)
        {
            // Trace: tally T maps its measurement M with the flag set. M then maps its tallies,
            // and each of those reaches this check, finds the flag set and returns, leaving its
            // measurement reference as it was.
            if (mappingParent)
                return;
            mappingParent = true;
            try
            {
                map();
            }
            finally
            {
                // The flag is cleared in finally so that an exception from map does not leave it
                // set and silently skip parent mapping for every later tally on this thread.
                mappingParent = false;
            }
        }

        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.SmallWoodyDebrisTally), typeof(Data.Entity.SmallWoodyDebrisTally)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.SmallWoodyDebrisTally), typeof(SYDAFEN.Common.Domain.Data.SmallWoodyDebrisTally)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object entity)
        {
            var domainEntity = (SYDAFEN.Common.Domain.Data.SmallWoodyDebrisTally)domain;
            var dataTransferEntity = (Data.Entity.SmallWoodyDebrisTally)entity;

            base.DomainToEntity(domainEntity, dataTransferEntity);
            dataTransferEntity.Class = domainEntity.Class;
            dataTransferEntity.PieceCount = domainEntity.PieceCount;
            // This runs inside MapParent. When it is skipped, the entity's
            // SmallWoodyDebrisMeasurement is not assigned at all, but the id on the next line is
            // still copied.
            MapParent(() => dataTransferEntity.SmallWoodyDebrisMeasurement =
                Mapper.Map<Data.Entity.SmallWoodyDebrisMeasurement>(domainEntity.SmallWoodyDebrisMeasurement));
            dataTransferEntity.SmallWoodyDebrisMeasurementId = domainEntity.SmallWoodyDebrisMeasurementId;
            dataTransferEntity.TransectId = domainEntity.TransectId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Data.Entity.SmallWoodyDebrisTally)entity;
            var domainEntity = (SYDAFEN.Common.Domain.Data.SmallWoodyDebrisTally)domain;

            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.Class = dataTransferEntity.Class;
            domainEntity.PieceCount = dataTransferEntity.PieceCount;
            // The same guard applies as in the other direction. A nested tally created while
            // mapping the parent gets its SmallWoodyDebrisMeasurementId but no measurement object
            // from this line.
            MapParent(() => domainEntity.SmallWoodyDebrisMeasurement =
                Mapper.Map<SYDAFEN.Common.Domain.Data.SmallWoodyDebrisMeasurement>(dataTransferEntity.SmallWoodyDebrisMeasurement));
            domainEntity.SmallWoodyDebrisMeasurementId = dataTransferEntity.SmallWoodyDebrisMeasurementId;
            domainEntity.TransectId = dataTransferEntity.TransectId;
            domainEntity.TrackingOn();
        }
    }
}
