/*
 * Registers two converters between the domain and entity small tree tallies and copies the fields
 * by hand in each direction. The PlotMeasurement reference is mapped through Mapper and its id is
 * copied alongside. Entity to domain runs with the domain's tracking switched off, and turns it
 * back on only after every copy.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SmallTreeTallyMapping : RequiredCommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on each get, keyed by source and target type through
                // MapKeyComparer.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
                mappings.Add(new MapKey(typeof(SYDAFEN.Common.Domain.Data.SmallTreeTally), typeof(Entity.SmallTreeTally)), DomainToEntity);
                mappings.Add(new MapKey(typeof(Entity.SmallTreeTally), typeof(SYDAFEN.Common.Domain.Data.SmallTreeTally)), EntityToDomain);
                return mappings;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var localDomain = (SYDAFEN.Common.Domain.Data.SmallTreeTally)domain;
            var localEntity = (Entity.SmallTreeTally)entity;

            // With the arguments cast to IdSelfTracking and EntityData, this resolves to the
            // EntityMapping overload, not to the commented overloads of RequiredCommentedMapping.
            base.DomainToEntity((IdSelfTracking)localDomain, (EntityData)localEntity);
            
            localEntity.Class = localDomain.Class;
            localEntity.GridId = localDomain.GridId;
            localEntity.TreeCount = localDomain.TreeCount;
            localEntity.TreeSpecies = localDomain.TreeSpecies;

            // The reference goes through Mapper, and the id is copied separately.
            localEntity.PlotMeasurement = Mapper.Map<PlotMeasurement>(localDomain.PlotMeasurement, false);
            localEntity.PlotMeasurementId = localDomain.PlotMeasurementId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var localEntity = (Entity.SmallTreeTally)entity;
            var localDomain = (SYDAFEN.Common.Domain.Data.SmallTreeTally)domain;
            // Tracking is off for every assignment below. There is no try/finally, so an exception
            // before TrackingOn leaves it off.
            localDomain.TrackingOff();
            
            base.EntityToDomain((EntityData)localEntity, (IdSelfTracking)localDomain);

            localDomain.Class = localEntity.Class;
            localDomain.GridId = localEntity.GridId;
            localDomain.TreeCount = localEntity.TreeCount;
            localDomain.TreeSpecies = localEntity.TreeSpecies;

            localDomain.PlotMeasurement = Mapper.Map<SYDAFEN.Common.Domain.Data.PlotMeasurement>(localEntity.PlotMeasurement, false);
            localDomain.PlotMeasurementId = localEntity.PlotMeasurementId;

            localDomain.TrackingOn();
        }
    }
}
