/*
 * Converts integrated plot centers between the domain model and the data entity. After the base
 * EntityMapping step, each direction copies two offsets, one from the GPS position and one from
 * the pin to the plot center, each as an azimuth and a distance. It also copies the processed GPS
 * file name. The Location and SiteNavigation parents are mapped through Mapper next to their ids.
 * EntityToDomain performs its copy with tracking switched off.
 */
#region

using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;

#endregion

namespace SYDAFEN.Common.Data.Mapping.Domain {
  using Domain = SYDAFEN.Common.Domain;
  using Entity = SYDAFEN.Common.Data.Entity;

  internal class IntegratedPlotCenterMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>(new MapKeyComparer()) {{
            new MapKey(typeof(Domain.Data.IntegratedPlotCenter), typeof(Entity.IntegratedPlotCenter)),
            DomainToEntity
          }, {
            new MapKey(typeof(Entity.IntegratedPlotCenter), typeof(Domain.Data.IntegratedPlotCenter)),
            EntityToDomain
          }};
      }
    }

    public void DomainToEntity(object domain, object entity) {
      var domainEntity = (Domain.Data.IntegratedPlotCenter)domain;
      var entityEntity = (Entity.IntegratedPlotCenter)entity;

      base.DomainToEntity(domain: domainEntity,
                          entity: entityEntity);

      entityEntity.GpsAzimuthOffset = domainEntity.GpsAzimuthOffset;
      entityEntity.GpsDistanceOffset = domainEntity.GpsDistanceOffset;
      // The property is spelled GpsProcessedFilename on the entity and GpsProcessedFileName on the
      // domain model. The names differ only in letter case, so a rename on either side must keep
      // this line, and its mirror in EntityToDomain, matched.
      entityEntity.GpsProcessedFilename = domainEntity.GpsProcessedFileName;
      // Location and SiteNavigation are each carried twice, as a mapped object and as a raw id,
      // and the two are not compared.
      entityEntity.Location = Mapper.Map<Data.Entity.Location>(domainEntity.Location, false);
      entityEntity.LocationId = domainEntity.LocationId;
      entityEntity.PinToIpcAzimuthOffset = domainEntity.PinToIpcAzimuthOffset;
      entityEntity.PinToIpcDistanceOffset = domainEntity.PinToIpcDistanceOffset;
      entityEntity.SiteNavigation = Mapper.Map<Data.Entity.SiteNavigation>(domainEntity.SiteNavigation, false);
      entityEntity.SiteNavigationId = domainEntity.SiteNavigationId;
    }

    public void EntityToDomain(object entity, object domain) {
      var entityEntity = (Entity.IntegratedPlotCenter)entity;
      var domainEntity = (Domain.Data.IntegratedPlotCenter)domain;

      // Every assignment below, including the base step's, runs with tracking off until TrackingOn
      // at the end.
      domainEntity.TrackingOff();

      base.EntityToDomain(entity: entityEntity,
                          domain: domainEntity);

      domainEntity.GpsAzimuthOffset = entityEntity.GpsAzimuthOffset;
      domainEntity.GpsDistanceOffset = entityEntity.GpsDistanceOffset;
      // This is the reverse of the case-mismatched name copy in DomainToEntity.
      domainEntity.GpsProcessedFileName = entityEntity.GpsProcessedFilename;
      domainEntity.Location = Mapper.Map<Domain.Data.Location>(entityEntity.Location, false);
      domainEntity.LocationId = entityEntity.LocationId;
      domainEntity.PinToIpcAzimuthOffset = entityEntity.PinToIpcAzimuthOffset;
      domainEntity.PinToIpcDistanceOffset = entityEntity.PinToIpcDistanceOffset;
      domainEntity.SiteNavigation = Mapper.Map<Domain.Data.SiteNavigation>(entityEntity.SiteNavigation, false);
      domainEntity.SiteNavigationId = entityEntity.SiteNavigationId;

      domainEntity.TrackingOn();
    }
  }
}
