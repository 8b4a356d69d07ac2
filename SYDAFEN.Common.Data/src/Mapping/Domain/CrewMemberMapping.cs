/*
 * Maps crew members between the domain model and the data entity, including their site and two
 * child collections. The certification list is guarded, unlike the other copy steps. Going to the
 * entity it is mapped only when non-null. Coming back it is mapped only when the stored list is
 * non-null and holds at least one item, and otherwise the target keeps its existing list.
 * Responsibilities have no guard in either direction and are reassigned from the mapper's result
 * every time.
 */
#region

using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Data.Mapping.Domain {
  using Domain = SYDAFEN.Common.Domain;
  using Entity = SYDAFEN.Common.Data.Entity;

  internal class CrewMemberMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>(new MapKeyComparer()) {{
            new MapKey(typeof(Domain.Data.CrewMember), typeof(Entity.CrewMember)),
            DomainToEntity
          }, {
            new MapKey(typeof(Entity.CrewMember), typeof(Domain.Data.CrewMember)),
            EntityToDomain
          }};
      }
    }

    public void DomainToEntity(object domain, object entity) {
      var domainEntity = (Domain.Data.CrewMember)domain;
      var entityEntity = (Entity.CrewMember)entity;

      base.DomainToEntity(domain: domainEntity,
                          entity: entityEntity);

      entityEntity.Address = domainEntity.Address;
      // Certifications are mapped whenever the list is non-null, so an empty list clears the
      // target's certifications as well.
      if(domainEntity.Certifications != null) {
        // When the domain list is null this assignment is skipped, so the entity keeps whatever
        // Certifications it already held rather than being set to null.
        entityEntity.Certifications =
          Mapper.Map<ICollection<Entity.CrewMemberCertification>>(domainEntity.Certifications, false);
      }

      entityEntity.EmailAddress = domainEntity.EmailAddress;
      entityEntity.FirstName = domainEntity.FirstName;
      entityEntity.Initials = domainEntity.Initials;
      entityEntity.LastName = domainEntity.LastName;
      entityEntity.MiddleInitial = domainEntity.MiddleInitial;
      // Site is mapped as an object and SiteId copied as a value. Both are taken from the same
      // source but not checked against each other.
      entityEntity.Site = Mapper.Map<Entity.Site>(domainEntity.Site, false);
      entityEntity.SiteId = domainEntity.SiteId;
      // Responsibilities are mapped with no emptiness check, like certifications, so an empty
      // list is passed to the mapper.
      entityEntity.Responsibilities = Mapper.Map<ICollection<Entity.CrewMemberResponsibility>>(domainEntity.Responsibilities, false);
      entityEntity.Telephone = domainEntity.Telephone;
    }

    public void EntityToDomain(object entity, object domain) {
      var entityEntity = (Entity.CrewMember)entity;
      var domainEntity = (Domain.Data.CrewMember)domain;

      // Tracking stays off for the whole load, including the base EntityMapping step, until
      // TrackingOn at the end.
      domainEntity.TrackingOff();

      base.EntityToDomain(entity: entityEntity,
                          domain: domainEntity);

      domainEntity.Address = entityEntity.Address;
      // On load, an empty stored list leaves the business model's
      // certifications as they were.
      if(entityEntity.Certifications != null && entityEntity.Certifications.Any()) {
        // The result is built as an IIdSelfTrackingCollection, the collection type the domain
        // model holds in place of the entity's ICollection.
        domainEntity.Certifications = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.CrewMemberCertification>>(entityEntity.Certifications, false);
      }

      domainEntity.EmailAddress = entityEntity.EmailAddress;
      domainEntity.FirstName = entityEntity.FirstName;
      domainEntity.Initials = entityEntity.Initials;
      domainEntity.LastName = entityEntity.LastName;
      domainEntity.MiddleInitial = entityEntity.MiddleInitial;
      domainEntity.Site = Mapper.Map<Domain.Data.Site>(entityEntity.Site, false);
      domainEntity.SiteId = entityEntity.SiteId;
      // Unlike Certifications above, this assignment runs even for a null or empty stored list.
      // The domain Responsibilities therefore always take whatever the mapper returns.
      domainEntity.Responsibilities = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.CrewMemberResponsibility>>(entityEntity.Responsibilities, false);
      domainEntity.Telephone = entityEntity.Telephone;

      domainEntity.TrackingOn();
    }
  }
}
