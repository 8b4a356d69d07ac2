/*
 * Holds one crew member's responsibility on a site visit as an ORM entity whose Field ordinals set
 * the column order. Map reads a result row positionally after the base class has taken its
 * columns. ORM_GetProxy and ORM_SetProxy read and write properties by name through a switch, and
 * names they do not recognise are handed to the ProxyData out-of-range handlers.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    internal class CrewMemberResponsibility : EntityData
    {
        /// <summary>
        /// Unlike SiteVisit, this navigation property has no Field or Reference attribute; only
        /// CrewMemberId carries the stored key.
        /// </summary>
        public CrewMember CrewMember { get; set; }
        [Field(Ordinal = 2)]
        public Guid? CrewMemberId { get; set; }
        [Field(Ordinal = 3, Length = 50)]
        public string FirstName { get; set; }
        [Field(Ordinal = 4, Length = 50)]
        public string LastName { get; set; }
        [Field(Ordinal = 5, AllowsNulls = false, Length = 10)]
        public string Responsibility { get; set; }
        [Reference]
        public SiteVisit SiteVisit { get; set; }
        [Field(Ordinal = 1)]
        public Guid SiteVisitId { get; set; }

        /// <summary>
        /// Reads columns in Ordinal order 1 to 5 (SiteVisitId, CrewMemberId, FirstName, LastName,
        /// Responsibility), so changing an ordinal or this read order without the other shifts
        /// every later value. The returned index lets a subclass continue from the next column.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);
            SiteVisitId = (Guid)results[index++];
            CrewMemberId = (Guid?)results[index++].DbNullable();
            FirstName = (string)results[index++].DbNullable();
            LastName = (string)results[index++].DbNullable();
            // Responsibility is read without DbNullable, in line with AllowsNulls = false; a
            // DBNull value here makes the string cast throw InvalidCastException.
            Responsibility = (string)results[index++];
            return index;
        }

        #region ORM Generated Code

        /// <summary>
        /// Returns null when obj is null. For an unrecognised name, value stays null after
        /// GetProxyOutOfRange unless that handler throws. Name matching is exact and
        /// case-sensitive.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                var item = (CrewMemberResponsibility)obj;
                switch (name)
                {
                    case "Id":
                        value = item.Id;
                        break;
                    case "CrewMember":
                        value = item.CrewMember;
                        break;
                    case "CrewMemberId":
                        value = item.CrewMemberId;
                        break;
                    case "FirstName":
                        value = item.FirstName;
                        break;
                    case "LastName":
                        value = item.LastName;
                        break;
                    case "SiteVisit":
                        value = item.SiteVisit;
                        break;
                    case "SiteVisitId":
                        value = item.SiteVisitId;
                        break;
                    case "Responsibility":
                        value = item.Responsibility;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, item);
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// When obj is null, a new entity is created through the parameterless constructor;
        /// otherwise the passed instance is changed in place and returned. Pairs are applied in
        /// sequence, so if a name repeats, the last value wins.
        /// </summary>
        private static CrewMemberResponsibility ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            CrewMemberResponsibility entity = obj != null ? (CrewMemberResponsibility)obj : new CrewMemberResponsibility();

            nameValues.ForEach(nameValue =>
                                   {
                                       switch (nameValue.Name)
                                       {
                                           case "Id":
                                               entity.Id = (Guid)nameValue.Value;
                                               break;
                                           case "CrewMember":
                                               entity.CrewMember = (CrewMember)nameValue.Value;
                                               break;
                                           case "CrewMemberId":
                                               entity.CrewMemberId = (Guid?)nameValue.Value;
                                               break;
                                           case "FirstName":
                                               entity.FirstName = (string)nameValue.Value;
                                               break;
                                           case "LastName":
                                               entity.LastName = (string)nameValue.Value;
                                               break;
                                           case "SiteVisit":
                                               entity.SiteVisit = (SiteVisit)nameValue.Value;
                                               break;
                                           case "SiteVisitId":
                                               // Guid is a non-nullable value type, so a null value
                                               // for SiteVisitId or Id makes this unboxing cast
                                               // throw, while CrewMemberId accepts null.
                                               entity.SiteVisitId = (Guid)nameValue.Value;
                                               break;
                                           case "Responsibility":
                                               entity.Responsibility = (string)nameValue.Value;
                                               break;
                                           default:
                                               ProxyData.SetProxyOutOfRange(nameValue, entity);
                                               break;
                                       }
                                   });

            return entity;
        }

        #endregion
    }
}
