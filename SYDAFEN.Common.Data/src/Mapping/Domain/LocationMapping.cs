/*
 * Maps locations between the domain model and the data entity. A location carries coordinates in
 * several forms (latitude and longitude, UTM easting, northing and zone, and a BCGS mapsheet
 * number), plus elevation, two magnetic declination values, a coordinate source and a type. These
 * are all copied as plain values. The calculated declination date passes through ToNullableDate in
 * both directions. The owning GPS file and five related collections (plot centers, plot
 * measurements, sites, site navigations and tie points) go through Mapper, held as ICollection on
 * the entity side and as IIdSelfTrackingCollection on the domain side.
 */
#region

using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Data.Mapping.Domain {
  using Domain = SYDAFEN.Common.Domain;
  using Entity = SYDAFEN.Common.Data.Entity;

  internal class LocationMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>(new MapKeyComparer()) {{
            new MapKey(typeof(Domain.Data.Location), typeof(Entity.Location)),
            DomainToEntity
          }, {
            new MapKey(typeof(Entity.Location), typeof(Domain.Data.Location)),
            EntityToDomain
          }};
      }
    }

    public void DomainToEntity(object domain, object entity) {
      var domainEntity = (Domain.Data.Location)domain;
      var entityEntity = (Entity.Location)entity;

      base.DomainToEntity(domain: domainEntity,
                          entity: entityEntity);

      entityEntity.BcgsMapsheetNumber = domainEntity.BcgsMapsheetNumber;
      // CalculatedMagneticDeclination and MagneticDeclination are separate properties, each copied
      // from its own counterpart. Neither is derived from the other here.
      entityEntity.CalculatedMagneticDeclination = domainEntity.CalculatedMagneticDeclination;
      // The same ToNullableDate extension is applied in this direction and on the way back.
      // Changing the date property's type on either side means checking both calls.
      entityEntity.CalculatedMagneticDeclinationDate = domainEntity.CalculatedMagneticDeclinationDate.ToNullableDate();
      entityEntity.CoordinateSource = domainEntity.CoordinateSource;
      entityEntity.Elevation = domainEntity.Elevation;
      // The GpsFile object and GpsFileId are assigned separately from the same source and are not
      // checked against each other.
      entityEntity.GpsFile = Mapper.Map<Entity.GpsFile>(domainEntity.GpsFile, false);
      entityEntity.GpsFileId = domainEntity.GpsFileId;
      // Each of the five collection properties is replaced by the mapper's result without a null
      // or emptiness check, so a null domain collection is passed to Mapper as it is.
      entityEntity.IntegratedPlotCenters = Mapper.Map<ICollection<Entity.IntegratedPlotCenter>>(domainEntity.IntegratedPlotCenters, false);
      entityEntity.Latitude = domainEntity.Latitude;
      entityEntity.Longitude = domainEntity.Longitude;
      entityEntity.MagneticDeclination = domainEntity.MagneticDeclination;
      entityEntity.PlotMeasurements = Mapper.Map<ICollection<Entity.PlotMeasurement>>(domainEntity.PlotMeasurements, false);
      entityEntity.Sites = Mapper.Map<ICollection<Entity.Site>>(domainEntity.Sites, false);
      entityEntity.SiteNavigations = Mapper.Map<ICollection<Entity.SiteNavigation>>(domainEntity.SiteNavigations, false);
      entityEntity.TiePoints = Mapper.Map<ICollection<Entity.TiePoint>>(domainEntity.TiePoints, false);
      entityEntity.Type = domainEntity.Type;
      entityEntity.UtmEasting = domainEntity.UtmEasting;
      entityEntity.UtmNorthing = domainEntity.UtmNorthing;
      entityEntity.UtmZone = domainEntity.UtmZone;
    }

    public void EntityToDomain(object entity, object domain) {
      var entityEntity = (Entity.Location)entity;
      var domainEntity = (Domain.Data.Location)domain;

      // Tracking stays off for the base step and all the field and collection assignments below,
      // and is turned back on only after the last one.
      domainEntity.TrackingOff();

      base.EntityToDomain(entity: entityEntity,
                          domain: domainEntity);

      domainEntity.BcgsMapsheetNumber = entityEntity.BcgsMapsheetNumber;
      domainEntity.CalculatedMagneticDeclination = entityEntity.CalculatedMagneticDeclination;
      // This mirrors the date conversion in DomainToEntity.
      domainEntity.CalculatedMagneticDeclinationDate = entityEntity.CalculatedMagneticDeclinationDate.ToNullableDate();
      domainEntity.CoordinateSource = entityEntity.CoordinateSource;
      domainEntity.Elevation = entityEntity.Elevation;
      domainEntity.GpsFile = Mapper.Map<Domain.Data.GpsFile>(entityEntity.GpsFile, false);
      domainEntity.GpsFileId = entityEntity.GpsFileId;
      // On load every collection is rebuilt as an IIdSelfTrackingCollection, replacing the domain
      // object's previous instances rather than merging into them.
      domainEntity.IntegratedPlotCenters = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.IntegratedPlotCenter>>(entityEntity.IntegratedPlotCenters, false);
      domainEntity.Latitude = entityEntity.Latitude;
      domainEntity.Longitude = entityEntity.Longitude;
      domainEntity.MagneticDeclination = entityEntity.MagneticDeclination;
      domainEntity.PlotMeasurements = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.PlotMeasurement>>(entityEntity.PlotMeasurements, false);
      domainEntity.Sites = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.Site>>(entityEntity.Sites, false);
      domainEntity.SiteNavigations = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.SiteNavigation>>(entityEntity.SiteNavigations, false);
      domainEntity.TiePoints = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.TiePoint>>(entityEntity.TiePoints, false);
      domainEntity.Type = entityEntity.Type;
      // The UTM values are copied independently of Latitude and Longitude. Nothing here recomputes
      // one form from the other, so they stay as consistent as the source made them.
      domainEntity.UtmEasting = entityEntity.UtmEasting;
      domainEntity.UtmNorthing = entityEntity.UtmNorthing;
      domainEntity.UtmZone = entityEntity.UtmZone;

      domainEntity.TrackingOn();
    }
  }
}
