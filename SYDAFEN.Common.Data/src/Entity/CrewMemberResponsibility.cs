/*
 * Maps one crew member's responsibility on a site visit between database rows and an object. Map
 * fills the scalar fields from a row whose columns follow the base columns in Field ordinal order.
 * ORM_GetProxy and ORM_SetProxy read and write any property by its name string, including the
 * SiteVisit and CrewMember object links that Map leaves untouched. ORM_SetProxy creates a new
 * instance when it is given null.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity {

    [Entity]
    internal class CrewMemberResponsibility : EntityData {
        /// <summary>
        /// Map never sets this object. Only ORM_SetProxy or direct assignment fills it, and
        /// CrewMemberId below is kept as a separate value.
        /// </summary>
        public CrewMember CrewMember { get; set; }
        [Field(Ordinal = 2)]
        public Guid? CrewMemberId { get; set; }

        [Field(Ordinal = 3, Length = 50)]
        public string FirstName { get; set; }

        [Field(Ordinal = 4, Length = 50)]
        public string LastName { get; set; }

        [Field(Ordinal = 5, Length = 10, AllowsNulls = false)]
        public string Responsibility { get; set; }

        [Reference]
        public SiteVisit SiteVisit { get; set; }
        [Field(Ordinal = 1)]
        public Guid SiteVisitId { get; set; }

        /// <summary>
        /// Starts at the index where the base class stopped and reads five columns in ordinal
        /// order: SiteVisitId, CrewMemberId, FirstName, LastName, Responsibility. It returns the
        /// next unread index, so if base.Map returns 1, this returns 6.
        /// </summary>
        public override int Map(params object[] results) {
            int index = base.Map(results);
            // SiteVisitId is a non-nullable Guid and is cast without DbNullable. A DBNull value
            // here would fail the unboxing cast with InvalidCastException.
            SiteVisitId = (Guid)results[index++];
            CrewMemberId = (Guid?)results[index++].DbNullable();
            FirstName = (string)results[index++].DbNullable();
            LastName = (string)results[index++].DbNullable();
            // Responsibility is declared AllowsNulls = false, so it is cast directly rather than
            // through DbNullable. A DBNull in this column would throw InvalidCastException.
            Responsibility = (string)results[index++];
            return index;
        }

        /// <summary>
        /// Returns the named property's value boxed as object, or null when obj is null. Names not
        /// in the switch go to ProxyData.GetProxyOutOfRange, and null is returned if that call
        /// returns.
        /// </summary>
        static object ORM_GetProxy(object obj, string name) {
            object result = null;
            if (obj != null) {
                var entity = (CrewMemberResponsibility)obj;
                switch (name) {
                    case "Id": result = entity.Id; return result;
                    case "CrewMember": result = entity.CrewMember; return result;
                    case "CrewMemberId": result = entity.CrewMemberId; return result;
                    case "FirstName": result = entity.FirstName; return result;
                    case "LastName": result = entity.LastName; return result;
                    case "SiteVisit": result = entity.SiteVisit; return result;
                    case "SiteVisitId": result = entity.SiteVisitId; return result;
                    case "Responsibility": result = entity.Responsibility; return result;
                    default: ProxyData.GetProxyOutOfRange(name, entity); return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Applies each name/value pair in order to obj, or to a new instance when obj is null, and
        /// returns that instance. If a name repeats, the last value wins. A null value for Id or
        /// SiteVisitId throws NullReferenceException, because null cannot be unboxed to Guid.
        /// </summary>
        static CrewMemberResponsibility ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues) {
            var entity = obj == null ? new CrewMemberResponsibility() : (CrewMemberResponsibility)obj;
            nameValues.ForEach(nameValue => {
                switch (nameValue.Name) {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "CrewMember": entity.CrewMember = (CrewMember)nameValue.Value; break;
                    case "CrewMemberId": entity.CrewMemberId = (Guid?)nameValue.Value; break;
                    case "FirstName": entity.FirstName = (string)nameValue.Value; break;
                    case "LastName": entity.LastName = (string)nameValue.Value; break;
                    case "SiteVisit": entity.SiteVisit = (SiteVisit)nameValue.Value; break;
                    case "SiteVisitId": entity.SiteVisitId = (Guid)nameValue.Value; break;
                    case "Responsibility": entity.Responsibility = (string)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });
            return entity;
        }
    }
}
