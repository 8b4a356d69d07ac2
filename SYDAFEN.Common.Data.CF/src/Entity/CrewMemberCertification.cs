/*
 * Entity for a crew member's certification, with crew member and certification type declared as a
 * unique pair. Map fills it from a result row after the base columns. The two private proxy
 * methods are name-keyed accessors marked as used implicitly: one reads a property by name, and
 * the other writes name/value pairs into an existing or new instance.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
  [Entity]
  [Unique("CrewMemberId", "CertificationType")]
  internal class CrewMemberCertification : ORM.Entity.EntityData
  {
    [Field(Length = 10)]
    public string CertificationType { get; set; }

    [Reference]
    public CrewMember CrewMember { get; set; }

    [Field]
    public Guid CrewMemberId { get; set; }

    public override int Map(object[] results)
    {
      // base.Map consumes the leading columns and returns the first index that belongs to this
      // type. Reading goes on in a fixed order, so the row must hold CertificationType and then
      // CrewMemberId. The index that comes back tells the caller where the next columns start.
      var index = base.Map(results);

      CertificationType = (string)results[index++].DbNullable();
      // This value is unboxed directly without DbNullable, so the column must hold a Guid; a
      // DBNull there throws InvalidCastException.
      CrewMemberId = (Guid)results[index++];
      
      return index;
    }

    [UsedImplicitly]
    private static object ORM_GetProxy(object obj, string name)
    {
      object retVal = null;

      // A null object yields null instead of throwing.
      if (obj != null)
      {
        var crewMemberCertification = (CrewMemberCertification)obj;
        switch (name)
        {
          case "Id":
            retVal = crewMemberCertification.Id;
            break;
          case "CertificationType":
            retVal = crewMemberCertification.CertificationType;
            break;
          case "CrewMember":
            retVal = crewMemberCertification.CrewMember;
            break;
          case "CrewMemberId":
            retVal = crewMemberCertification.CrewMemberId;
            break;
          // Unknown names go to ProxyData.GetProxyOutOfRange; if that call returns, the result
          // stays null.
          default:
            ProxyData.GetProxyOutOfRange(name, crewMemberCertification);
            break;
        }
      }

      return retVal;
    }

    [UsedImplicitly]
    private static CrewMemberCertification ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
    {
      // A null target creates a new instance, so the same method both builds and updates entities.
      var entity = obj != null ? (CrewMemberCertification)obj : new CrewMemberCertification();

      // Pairs are applied in order, so a repeated name keeps its last value. Each value must unbox
      // to the property's exact type; for example, a boxed string given for CrewMemberId throws
      // InvalidCastException.
      nameValues.ForEach(nameValue =>
      {
        switch (nameValue.Name)
        {
          case "Id":
            entity.Id = (Guid)nameValue.Value;
            break;
          case "CertificationType":
            entity.CertificationType = (string)nameValue.Value;
            break;
          case "CrewMember":
            entity.CrewMember = (CrewMember)nameValue.Value;
            break;
          case "CrewMemberId":
            entity.CrewMemberId = (Guid)nameValue.Value;
            break;
          default:
            ProxyData.SetProxyOutOfRange(nameValue, entity);
            break;
        }
      });

      return entity;
    }
  }
}
