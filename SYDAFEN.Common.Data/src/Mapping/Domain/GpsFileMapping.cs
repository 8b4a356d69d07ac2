/*
 * Maps a GPS file between domain and entity forms. After the base EntityMapping step, it maps the
 * owning Document through Mapper together with DocumentId, and maps the file's list of locations.
 * When loading into the domain model, the copy is bracketed between TrackingOff and TrackingOn.
 */
#region

using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Data.Mapping.Domain {
  using Domain = SYDAFEN.Common.Domain;
  using Entity = SYDAFEN.Common.Data.Entity;

  internal class GpsFileMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>(new MapKeyComparer()) {{
            new MapKey(typeof(Domain.Data.GpsFile), typeof(Entity.GpsFile)),
            DomainToEntity
          }, {
            new MapKey(typeof(Entity.GpsFile), typeof(Domain.Data.GpsFile)),
            EntityToDomain
          }};
      }
    }

    public void DomainToEntity(object domain, object entity) {
      var domainEntity = (Domain.Data.GpsFile)domain;
      var entityEntity = (Entity.GpsFile)entity;

      base.DomainToEntity(domain: domainEntity,
                          entity: entityEntity);

      // The Document object and DocumentId are taken from the same source and assigned
      // independently, with no check that the id matches the object.
      entityEntity.Document = Mapper.Map<Entity.Document>(domainEntity.Document, false);
      entityEntity.DocumentId = domainEntity.DocumentId;
      entityEntity.Locations = Mapper.Map<ICollection<Entity.Location>>(domainEntity.Locations, false);
    }

    public void EntityToDomain(object entity, object domain) {
      var entityEntity = (Entity.GpsFile)entity;
      var domainEntity = (Domain.Data.GpsFile)domain;

      domainEntity.TrackingOff();

      base.EntityToDomain(entity: entityEntity,
                          domain: domainEntity);

      domainEntity.Document = Mapper.Map<Domain.Data.Document>(entityEntity.Document, false);
      domainEntity.DocumentId = entityEntity.DocumentId;
      // Locations become an IIdSelfTrackingCollection of domain locations, replacing any
      // collection the domain object already had.
      domainEntity.Locations = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.Location>>(entityEntity.Locations, false);

      domainEntity.TrackingOn();
    }
  }
}
