/*
 * Converts surface substrate records both ways between the domain object and the ORM entity.
 * Depth, limit, station number, substrate type and transect id are copied as they are, and the
 * owning plot measurement is mapped through the shared Mapper alongside its id. Each way runs the
 * base mapping for the inherited id fields before its own assignments.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain {
  internal class SurfaceSubstrateMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        var mappings = new Dictionary<MapKey, Converter>( new MapKeyComparer() );

        // Each key pairs a source type with a target type, so the converter chosen depends on the
        // direction of the requested map.
        mappings.Add( new MapKey( typeof( SurfaceSubstrate ), typeof( Entity.SurfaceSubstrate ) ), DomainToEntity );
        mappings.Add( new MapKey( typeof( Entity.SurfaceSubstrate ), typeof( SurfaceSubstrate ) ), EntityToDomain );

        return mappings;
      }
    }


    public void DomainToEntity( object domain, object entity ) {
      SurfaceSubstrate dom = (SurfaceSubstrate)domain;
      Entity.SurfaceSubstrate ent = (Entity.SurfaceSubstrate)entity;

      base.DomainToEntity( (SYDAFEN.Common.Utility.Tracking.IdSelfTracking)dom, (EntityData)ent );

      ent.Depth = dom.Depth;
      ent.Limit = dom.Limit;
      ent.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>( dom.PlotMeasurement, false );
      ent.PlotMeasurementId = dom.PlotMeasurementId;
      ent.StationNumber = dom.StationNumber;
      ent.SubstrateType = dom.SubstrateType;
      ent.TransectId = dom.TransectId;
    }

    public void EntityToDomain( object entity, object domain ) {
      Entity.SurfaceSubstrate ent = (Entity.SurfaceSubstrate)entity;
      SurfaceSubstrate dom = (SurfaceSubstrate)domain;

      // Nothing between here and TrackingOn is wrapped in try/finally, so a failure in the nested
      // Map call leaves tracking off.
      dom.TrackingOff();

      base.EntityToDomain( (EntityData)ent, (IdSelfTracking)dom );

      dom.Depth = ent.Depth;
      dom.Limit = ent.Limit;
      dom.PlotMeasurement = Mapper.Map<PlotMeasurement>( ent.PlotMeasurement, false );
      dom.PlotMeasurementId = ent.PlotMeasurementId;
      dom.StationNumber = ent.StationNumber;
      dom.SubstrateType = ent.SubstrateType;
      dom.TransectId = ent.TransectId;

      dom.TrackingOn();
    }
  }
}
