/*
 * Copies a crew member's responsibility on a site visit between the domain and entity forms. The
 * converters registered in Mappings run the base EntityMapping step first. They then map the two
 * parent objects, CrewMember and SiteVisit, through Mapper alongside their ids, and copy the name
 * fields and the responsibility value directly.
 */
#region

using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;

#endregion

namespace SYDAFEN.Common.Data.Mapping.Domain {
  using Domain = SYDAFEN.Common.Domain;
  using Entity = SYDAFEN.Common.Data.Entity;

  internal class CrewMemberResponsibilityMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>(new MapKeyComparer()) {{
            new MapKey(typeof(Domain.Data.CrewMemberResponsibility), typeof(Entity.CrewMemberResponsibility)),
            DomainToEntity
          }, {
            new MapKey(typeof(Entity.CrewMemberResponsibility), typeof(Domain.Data.CrewMemberResponsibility)),
            EntityToDomain
          }};
      }
    }

    public void DomainToEntity(object domain, object entity) {
      var domainEntity = (Domain.Data.CrewMemberResponsibility)domain;
      var entityEntity = (Entity.CrewMemberResponsibility)entity;

      base.DomainToEntity(domain: domainEntity,
                          entity: entityEntity);

      // The parent CrewMember object and CrewMemberId are copied separately from the source, so
      // they agree only if they already agree on the source object. SiteVisit and SiteVisitId
      // below follow the same pattern.
      entityEntity.CrewMember = Mapper.Map<Entity.CrewMember>(domainEntity.CrewMember, false);
      entityEntity.CrewMemberId = domainEntity.CrewMemberId;
      // The responsibility carries its own FirstName and LastName. These are copied from its own
      // properties, not read from the mapped CrewMember.
      entityEntity.FirstName = domainEntity.FirstName;
      entityEntity.LastName = domainEntity.LastName;
      entityEntity.SiteVisit = Mapper.Map<Entity.SiteVisit>(domainEntity.SiteVisit, false);
      entityEntity.SiteVisitId = domainEntity.SiteVisitId;
      entityEntity.Responsibility = domainEntity.Responsibility;
    }

    public void EntityToDomain(object entity, object domain) {
      var entityEntity = (Entity.CrewMemberResponsibility)entity;
      var domainEntity = (Domain.Data.CrewMemberResponsibility)domain;

      // The base step and all assignments run with tracking off. It is switched back on only after
      // the last field.
      domainEntity.TrackingOff();

      base.EntityToDomain(entity: entityEntity,
                          domain: domainEntity);

      domainEntity.CrewMember = Mapper.Map<Domain.Data.CrewMember>(entityEntity.CrewMember, false);
      domainEntity.CrewMemberId = entityEntity.CrewMemberId;
      domainEntity.FirstName = entityEntity.FirstName;
      domainEntity.LastName = entityEntity.LastName;
      domainEntity.SiteVisit = Mapper.Map<Domain.Data.SiteVisit>(entityEntity.SiteVisit, false);
      domainEntity.SiteVisitId = entityEntity.SiteVisitId;
      domainEntity.Responsibility = entityEntity.Responsibility;

      domainEntity.TrackingOn();
    }
  }
}
