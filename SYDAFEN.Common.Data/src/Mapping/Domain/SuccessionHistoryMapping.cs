/*
 * Converts a succession history and its three child collections between domain and entity form.
 * Each direction runs the CommentedMapping base copy, then copies PlotMeasurementId and the stand
 * structure, succession stage and wetland class values. It also converts the natural disturbance,
 * plot tree treatment and tree cover origin collections through Mapper.Map. The element mappings
 * registered in NaturalDisturbanceMapping and PlotTreeTreatmentMapping copy only a
 * SuccessionHistoryId and no reference back to the history, so those two collections do not map
 * the history again.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SuccessionHistoryMapping : CommentedMapping
    {
        /// <summary>
        /// The dictionary is rebuilt on each read, and each key pairs the source type first with
        /// the target type second.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.SuccessionHistory), typeof(Data.Entity.SuccessionHistory)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.SuccessionHistory), typeof(SYDAFEN.Common.Domain.Data.SuccessionHistory)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object entity)
        {
            var domainEntity = (SYDAFEN.Common.Domain.Data.SuccessionHistory)domain;
            var dataTransferEntity = (Data.Entity.SuccessionHistory)entity;

            base.DomainToEntity(domainEntity, dataTransferEntity);
            dataTransferEntity.PlotMeasurementId = domainEntity.PlotMeasurementId;
            // Child records keep the SuccessionHistoryId they already carry, because this method
            // does not set it from the history's Id.
            dataTransferEntity.NaturalDisturbances =
                Mapper.Map<ICollection<Data.Entity.NaturalDisturbance>>(domainEntity.NaturalDisturbances);
            dataTransferEntity.PlotTreeTreatments =
                Mapper.Map<ICollection<Data.Entity.PlotTreeTreatment>>(domainEntity.PlotTreeTreatments);
            dataTransferEntity.TreeCoverOrigins =
                Mapper.Map<ICollection<Data.Entity.TreeCoverOrigin>>(domainEntity.TreeCoverOrigins);
            dataTransferEntity.StandStructure = domainEntity.StandStructure;
            dataTransferEntity.SuccessionStage = domainEntity.SuccessionStage;
            dataTransferEntity.WetlandClass = domainEntity.WetlandClass;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Data.Entity.SuccessionHistory)entity;
            var domainEntity = (SYDAFEN.Common.Domain.Data.SuccessionHistory)domain;

            // Tracking is turned off first so that the base copy, the three collection conversions
            // and the scalar fields are all written untracked. TrackingOn follows the last field.
            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.PlotMeasurementId = dataTransferEntity.PlotMeasurementId;
            // Each entity collection is converted to the IIdSelfTrackingCollection type that the
            // domain property takes, while tracking is still off.
            domainEntity.NaturalDisturbances = 
                Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.NaturalDisturbance>>(dataTransferEntity.NaturalDisturbances);
            domainEntity.PlotTreeTreatments =
                Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.PlotTreeTreatment>>(dataTransferEntity.PlotTreeTreatments);
            domainEntity.TreeCoverOrigins = 
                Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeCoverOrigin>>(dataTransferEntity.TreeCoverOrigins);
            domainEntity.StandStructure = dataTransferEntity.StandStructure;
            domainEntity.SuccessionStage = dataTransferEntity.SuccessionStage;
            domainEntity.WetlandClass = dataTransferEntity.WetlandClass;
            domainEntity.TrackingOn();
        }
    }
}
