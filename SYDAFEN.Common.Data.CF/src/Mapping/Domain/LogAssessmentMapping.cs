/*
 * Converts log assessment records both ways between the domain object and the ORM entity. Grade,
 * defects, percent sound, log number and the last-log flag are copied as they are, and the related
 * tree measurement is mapped through the shared Mapper. Length is the one field whose type
 * changes: it is an integer on the domain side and a single-precision float on the entity side.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain {
  internal class LogAssessmentMapping : EntityMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        var mappings = new Dictionary<MapKey, Converter>( new MapKeyComparer() );

        mappings.Add( new MapKey( typeof( LogAssessment ), typeof( Entity.LogAssessment ) ), DomainToEntity );
        mappings.Add( new MapKey( typeof( Entity.LogAssessment ), typeof( LogAssessment ) ), EntityToDomain );

        return mappings;
      }
    }


    public void DomainToEntity( object domain, object entity ) {
      LogAssessment dom = (LogAssessment)domain;
      Entity.LogAssessment ent = (Entity.LogAssessment)entity;

      base.DomainToEntity( (IdSelfTracking)dom, (EntityData)ent );

      ent.Defects = dom.Defects;
      ent.Grade = dom.Grade;
      ent.IsLastLog = dom.IsLastLog;
      // Null stays null; otherwise the integer becomes a float, so 16 becomes 16.0f.
      ent.Length = ( dom.Length == null ? (float?)null : Convert.ToSingle( dom.Length.Value ) );
      ent.LogNumber = dom.LogNumber;
      ent.PercentSound = dom.PercentSound;
      ent.TreeMeasurement = Mapper.Map<Entity.TreeMeasurement>( dom.TreeMeasurement, false );
      ent.TreeMeasurementId = dom.TreeMeasurementId;
    }

    public void EntityToDomain( object entity, object domain ) {
      Entity.LogAssessment ent = (Entity.LogAssessment)entity;
      LogAssessment dom = (LogAssessment)domain;

      dom.TrackingOff();

      base.EntityToDomain( (EntityData)ent, (IdSelfTracking)dom );

      dom.Defects = ent.Defects;
      dom.Grade = ent.Grade;
      dom.IsLastLog = ent.IsLastLog;
      // Convert.ToInt32 rounds to the nearest integer, with halves going to the even neighbour:
      // 12.5f becomes 12, 13.5f becomes 14 and 12.4f becomes 12. A value outside the Int32 range
      // throws OverflowException.
      dom.Length = ( ent.Length == null ? (int?)null : Convert.ToInt32( ent.Length.Value ) );
      dom.LogNumber = ent.LogNumber;
      dom.PercentSound = ent.PercentSound;
      dom.TreeMeasurement = Mapper.Map<TreeMeasurement>( ent.TreeMeasurement, false );
      dom.TreeMeasurementId = ent.TreeMeasurementId;

      dom.TrackingOn();
    }
  }
}
