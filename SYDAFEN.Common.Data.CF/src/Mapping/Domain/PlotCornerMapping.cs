/*
 * Converts plot corner records both ways between the domain object and the ORM entity. It carries
 * the owning plot measurement id and object, the azimuth, the distance and the corner number. Each
 * way, the base mapping copies the inherited id fields first, and the nested plot measurement is
 * mapped through the shared Mapper.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain {
  internal class PlotCornerMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        var mappings = new Dictionary<MapKey, Converter>( new MapKeyComparer() );

        mappings.Add( new MapKey( typeof( PlotCorner ), typeof( Entity.PlotCorner ) ), DomainToEntity );
        mappings.Add( new MapKey( typeof( Entity.PlotCorner ), typeof( PlotCorner ) ), EntityToDomain );

        return mappings;
      }
    }


    public void DomainToEntity( object domain, object entity ) {
      // Both casts throw InvalidCastException if the arguments are not the registered types.
      PlotCorner dom = (PlotCorner)domain;
      Entity.PlotCorner ent = (Entity.PlotCorner)entity;

      base.DomainToEntity( (SYDAFEN.Common.Utility.Tracking.IdSelfTracking)dom, (EntityData)ent );

      ent.PlotMeasurementId = dom.PlotMeasurementId;
      ent.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>( dom.PlotMeasurement, false );
      ent.Azimuth = dom.Azimuth;
      ent.Distance = dom.Distance;
      ent.Number = dom.Number;
    }

    public void EntityToDomain( object entity, object domain ) {
      Entity.PlotCorner ent = (Entity.PlotCorner)entity;
      PlotCorner dom = (PlotCorner)domain;

      // Tracking goes off before the base call, so inherited fields are also written while it is
      // off. It comes back on only after the last assignment.
      dom.TrackingOff();

      base.EntityToDomain( (EntityData)ent, (IdSelfTracking)dom );

      dom.PlotMeasurementId = ent.PlotMeasurementId;
      dom.PlotMeasurement = Mapper.Map<PlotMeasurement>( ent.PlotMeasurement, false );
      dom.Azimuth = ent.Azimuth;
      dom.Distance = ent.Distance;
      dom.Number = ent.Number;

      dom.TrackingOn();
    }
  }
}
