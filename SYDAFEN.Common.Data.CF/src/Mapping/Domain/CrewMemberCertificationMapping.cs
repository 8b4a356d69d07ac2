/*
 * Copies crew member certification data between the domain object and the persistence entity, in
 * both directions. Mappings pairs each direction's source and target types with a converter. Each
 * converter casts its arguments, lets the EntityMapping base copy the shared fields first, and
 * then copies CertificationType and CrewMemberId.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Convert;
using SYDAFEN.Common.Utility.Map;
using DData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
  internal class CrewMemberCertificationMapping : EntityMapping
  {
    #region Mappings

    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        // A new dictionary is built on every read, and MapKeyComparer decides when two keys are
        // equal.
        var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
        mappings.Add(new MapKey(typeof(DData.CrewMemberCertification), typeof(Data.Entity.CrewMemberCertification)), DomainToEntity);
        mappings.Add(new MapKey(typeof(Data.Entity.CrewMemberCertification), typeof(DData.CrewMemberCertification)), EntityToDomain);
        return mappings;
      }
    }

    public void DomainToEntity(object domain, object entity)
    {
      var item = (DData.CrewMemberCertification) domain;
      var entityItem = (Data.Entity.CrewMemberCertification) entity;
      base.DomainToEntity(item, entityItem);
      entityItem.CertificationType = item.CertificationType;
      entityItem.CrewMemberId = item.CrewMemberId;
    }

    public void EntityToDomain(object entity, object domain)
    {
      var entityItem = (Data.Entity.CrewMemberCertification) entity;
      var domainItem = (DData.CrewMemberCertification) domain;
      // The base copy and both assignments run between TrackingOff and TrackingOn, so the domain
      // object is filled with tracking switched off. Tracking is switched back on only after the
      // last field.
      domainItem.TrackingOff();
      base.EntityToDomain(entityItem, domainItem);
      domainItem.CertificationType = entityItem.CertificationType;
      domainItem.CrewMemberId = entityItem.CrewMemberId;
      domainItem.TrackingOn();
    }

    #endregion
  }
}
