/*
 * Converts documents between the domain model and the data entity. Each converter runs the
 * CommentedMapping base step first. It then copies the document's descriptors (file name, name,
 * title, type and uri) and maps its three child collections, GPS files, photos and site diagrams,
 * through Mapper. The entity side holds these collections as ICollection and the domain side as
 * IIdSelfTrackingCollection.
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

  internal class DocumentMapping : CommentedMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>(new MapKeyComparer()) {{
            new MapKey(typeof(Domain.Data.Document), typeof(Entity.Document)),
            DomainToEntity
          }, {
            new MapKey(typeof(Entity.Document), typeof(Domain.Data.Document)),
            EntityToDomain
          }};
      }
    }

    public void DomainToEntity(object domain, object entity) {
      var domainEntity = (Domain.Data.Document)domain;
      var entityEntity = (Entity.Document)entity;

      base.DomainToEntity(domainEntity,
                          entityEntity);

      entityEntity.FileName = domainEntity.FileName;
      // The three collections are assigned unconditionally, so each entity collection is replaced
      // by whatever Mapper returns for the domain list. There is no null or emptiness guard like
      // the one CrewMemberMapping puts on certifications.
      entityEntity.GpsFiles = Mapper.Map<ICollection<Entity.GpsFile>>(domainEntity.GpsFiles, false);
      entityEntity.Name = domainEntity.Name;
      entityEntity.Photos = Mapper.Map<ICollection<Entity.Photo>>(domainEntity.Photos, false);
      entityEntity.SiteDiagrams = Mapper.Map<ICollection<Entity.SiteDiagram>>(domainEntity.SiteDiagrams, false);
      entityEntity.Title = domainEntity.Title;
      entityEntity.Type = domainEntity.Type;
      entityEntity.Uri = domainEntity.Uri;
    }

    public void EntityToDomain(object entity, object domain) {
      var entityEntity = (Entity.Document)entity;
      var domainEntity = (Domain.Data.Document)domain;

      // All collection mapping on the way back happens while tracking is off.
      domainEntity.TrackingOff();

      base.EntityToDomain(entityEntity,
                          domainEntity);

      domainEntity.FileName = entityEntity.FileName;
      // The result replaces the domain object's previous collection instance rather than adding to
      // it.
      domainEntity.GpsFiles = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.GpsFile>>(entityEntity.GpsFiles, false);
      domainEntity.Name = entityEntity.Name;
      domainEntity.Photos = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.Photo>>(entityEntity.Photos, false);
      domainEntity.SiteDiagrams = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.SiteDiagram>>(entityEntity.SiteDiagrams, false);
      domainEntity.Title = entityEntity.Title;
      domainEntity.Type = entityEntity.Type;
      domainEntity.Uri = entityEntity.Uri;

      domainEntity.TrackingOn();
    }
  }
}
