/*
 * Represents one crew member linked to a site, with two child collections, and converts between a
 * row array and the object. The constructor gives both collections empty lists. Map fills only the
 * scalar columns, first the four Ordinal names and then the rest alphabetically. It leaves Site
 * and both collections untouched; they change through ORM_SetProxy or direct assignment. FullName
 * is computed from the stored names on each read and is not itself a field.
 */
using SYDAFEN.Common.ORM.Attribute;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
    [SYDAFEN.Common.ORM.Attribute.EntityAttribute]
    internal class CrewMember : EntityData
    {
        /// <summary>
        /// Both collections start as empty lists, so code can enumerate or add to a new member
        /// without a null check. ORM_SetProxy can still replace them, even with null, because
        /// casting a null value to ICollection succeeds.
        /// </summary>
        public CrewMember() : base()
        {
            Certifications = new List<CrewMemberCertification>();
            Responsibilities = new List<CrewMemberResponsibility>();
        }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 500)]
        public string Address { get; set; }

        [Reference]
        public ICollection<CrewMemberCertification> Certifications { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 50)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// The three AllowsNulls = false fields (FirstName, LastName, Initials) are the strings Map
        /// casts without DbNullable. MiddleInitial, which lacks that setting, goes through
        /// DbNullable.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 50, Ordinal = 1, AllowsNulls = false)]
        public string FirstName { get; set; }

        /// <summary>
        /// Joins the two names with one space. String concatenation treats null as empty, so
        /// FirstName "A" and LastName "B" give "A B", while a null FirstName gives " B". FullName
        /// has no Field attribute and is absent from both proxy switches, so asking ORM_GetProxy
        /// for it reaches GetProxyOutOfRange.
        /// </summary>
        public string FullName
        {
            get
            {
                return FirstName + " " + LastName;
            }
        }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 4, Ordinal = 4, AllowsNulls = false)]
        public string Initials { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 50, Ordinal = 2, AllowsNulls = false)]
        public string LastName { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 1, Ordinal = 3)]
        public string MiddleInitial { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Reference]
        public ICollection<CrewMemberResponsibility> Responsibilities { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Reference]
        public Site Site { get; set; }

        /// <summary>
        /// SiteId has no Ordinal, so Map reads it in alphabetical place among the unordered fields,
        /// between EmailAddress and Telephone. A direct Guid cast means that column cannot be
        /// DBNull.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Field]
        public System.Guid SiteId { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 10)]
        public string Telephone { get; set; }
        /// <summary>
        /// Column layout after base.Map returns k: FirstName at k, LastName k+1, MiddleInitial k+2
        /// and Initials k+3 (Ordinals 1 to 4), then Address k+4, EmailAddress k+5, SiteId k+6 and
        /// Telephone k+7, returning k+8. Neither proxy switch has a Comments case, so that name
        /// reaches the OutOfRange handlers. ORM_SetProxy reuses obj when it is not null and applies
        /// pairs in order, so a repeated name keeps its last value.
        /// </summary>
        public override int Map(System.Object[] results) { var index = base.Map(results); FirstName = (string)results[index++]; LastName = (string)results[index++]; MiddleInitial = (string)results[index++].DbNullable(); Initials = (string)results[index++]; Address = (string)results[index++].DbNullable(); EmailAddress = (string)results[index++].DbNullable(); SiteId = (System.Guid)results[index++]; Telephone = (string)results[index++].DbNullable(); return index; } private static object ORM_GetProxy(object obj, string name) { object data = null; if(obj != null) { var entityData = (CrewMember)obj; switch(name) { case "Id": data = entityData.Id; break; case "Address": data = entityData.Address; break; case "Certifications": data = entityData.Certifications; break; case "EmailAddress": data = entityData.EmailAddress; break; case "FirstName": data = entityData.FirstName; break; case "Initials": data = entityData.Initials; break; case "LastName": data = entityData.LastName; break; case "MiddleInitial": data = entityData.MiddleInitial; break; case "Site": data = entityData.Site; break; case "SiteId": data = entityData.SiteId; break; case "Responsibilities": data = entityData.Responsibilities; break; case "Telephone": data = entityData.Telephone; break; default: ProxyData.GetProxyOutOfRange(name, entityData); break; } } return data; } private static CrewMember ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues) { var entityData = obj != null ? (CrewMember)obj : new CrewMember(); nameValues.ForEach(nameValue => { switch(nameValue.Name) { case "Id": entityData.Id = (System.Guid)nameValue.Value; break; case "Address": entityData.Address = (string)nameValue.Value; break; case "Certifications": entityData.Certifications = (System.Collections.Generic.ICollection<CrewMemberCertification>)nameValue.Value; break; case "EmailAddress": entityData.EmailAddress = (string)nameValue.Value; break; case "FirstName": entityData.FirstName = (string)nameValue.Value; break; case "Initials": entityData.Initials = (string)nameValue.Value; break; case "LastName": entityData.LastName = (string)nameValue.Value; break; case "MiddleInitial": entityData.MiddleInitial = (string)nameValue.Value; break; case "Site": entityData.Site = (Site)nameValue.Value; break; case "SiteId": entityData.SiteId = (System.Guid)nameValue.Value; break; case "Responsibilities": entityData.Responsibilities = (System.Collections.Generic.ICollection<CrewMemberResponsibility>)nameValue.Value; break; case "Telephone": entityData.Telephone = (string)nameValue.Value; break; default: ProxyData.SetProxyOutOfRange(nameValue, entityData); break; } }); return entityData; }
    }
}
