/*
 * Converts GPS file records both ways between the domain object and the ORM entity. Each way first
 * runs the base mapping for the inherited id fields, then copies the document id and maps the
 * document and the location collection through the shared Mapper. The Mappings getter registers
 * each direction under its own source and target type pair.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain {
  internal class GpsFileMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        // A new dictionary is built on every read of the property, keyed with MapKeyComparer
        // rather than default key equality.
        var mappings = new Dictionary<MapKey, Converter>( new MapKeyComparer() );

        mappings.Add( new MapKey( typeof( GpsFile ), typeof( Entity.GpsFile ) ), DomainToEntity );
        mappings.Add( new MapKey( typeof( Entity.GpsFile ), typeof( GpsFile ) ), EntityToDomain );

        return mappings;
      }
    }


    public void DomainToEntity( object domain, object entity ) {
      // Both casts throw InvalidCastException if the mapper passes in objects of other types.
      GpsFile dom = (GpsFile)domain;
      Entity.GpsFile ent = (Entity.GpsFile)entity;

      base.DomainToEntity( (SYDAFEN.Common.Utility.Tracking.IdSelfTracking)dom, (EntityData)ent );

      ent.Document = Mapper.Map<Entity.Document>( dom.Document, false );
      ent.DocumentId = dom.DocumentId;
      ent.Locations = Mapper.Map<ICollection<Entity.Location>>( dom.Locations, false );
    }

    public void EntityToDomain( object entity, object domain ) {
      Entity.GpsFile ent = (Entity.GpsFile)entity;
      GpsFile dom = (GpsFile)domain;

      // Base and local fields are all written while tracking is off; with no try/finally, an
      // exception from a nested Map call leaves tracking off.
      dom.TrackingOff();

      base.EntityToDomain( (EntityData)ent, (IdSelfTracking)dom );

      dom.Document = Mapper.Map<Document>( ent.Document, false );
      dom.DocumentId = ent.DocumentId;
      dom.Locations = Mapper.Map<IIdSelfTrackingCollection<Location>>( ent.Locations, false );

      dom.TrackingOn();
    }
  }
}
