/*
 * Copies access-note fields between the business model and the persistence entity in both
 * directions. Mappings registers DomainToEntity and EntityToDomain under keys built from the
 * source and target types, so a caller finds the converter from the pair of runtime types. Each
 * converter casts its two object arguments, runs the inherited CommentedMapping step and then
 * copies the note's odometer, sequence and site values. The Site object goes through Mapper.
 */
#region

using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;

#endregion

namespace SYDAFEN.Common.Data.Mapping.Domain {
  using Domain = SYDAFEN.Common.Domain;
  using Entity = SYDAFEN.Common.Data.Entity;

  internal class AccessNoteMapping : CommentedMapping {

    /// <summary>
    /// A new dictionary is built on every read. Key equality is decided by MapKeyComparer, and the
    /// two keys hold the same types in opposite order, so each converter is found by source and
    /// target together.
    /// </summary>
    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>(new MapKeyComparer()) {{
            new MapKey(typeof(Domain.Data.AccessNote), typeof(Entity.AccessNote)),
            DomainToEntity
          }, {
            new MapKey(typeof(Entity.AccessNote), typeof(Domain.Data.AccessNote)),
            EntityToDomain
          }};
      }
    }

    public void DomainToEntity(object domain, object entity) {
      var domainEntity = (Domain.Data.AccessNote)domain;
      var entityEntity = (Entity.AccessNote)entity;

      // The base mapping runs before the assignments below, so any property it also sets is
      // overwritten by the values copied here.
      base.DomainToEntity(domainEntity,
                          entityEntity);

      entityEntity.OdometerIncrement = domainEntity.OdometerIncrement;
      entityEntity.OdometerReading = domainEntity.OdometerReading;
      entityEntity.SequenceNumber = domainEntity.SequenceNumber;
      // The Site object and SiteId are assigned separately from the same source, so the entity
      // gets both the mapped object and the raw key. Nothing checks that they match.
      entityEntity.Site = Mapper.Map<Entity.Site>(domainEntity.Site, false);
      entityEntity.SiteId = domainEntity.SiteId;
    }

    public void EntityToDomain(object entity, object domain) {
      var entityEntity = (Entity.AccessNote)entity;
      var domainEntity = (Domain.Data.AccessNote)domain;

      // Tracking is switched off before the base step and every assignment, and turned back on
      // only at the end. If any step throws, TrackingOn is never reached.
      domainEntity.TrackingOff();

      base.EntityToDomain(entityEntity,
                          domainEntity);

      domainEntity.OdometerIncrement = entityEntity.OdometerIncrement;
      domainEntity.OdometerReading = entityEntity.OdometerReading;
      domainEntity.SequenceNumber = entityEntity.SequenceNumber;
      domainEntity.Site = Mapper.Map<Domain.Data.Site>(entityEntity.Site, false);
      domainEntity.SiteId = entityEntity.SiteId;

      domainEntity.TrackingOn();
    }
  }
}
