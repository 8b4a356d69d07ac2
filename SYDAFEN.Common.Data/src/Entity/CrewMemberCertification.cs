/*
 * Maps one crew member certification row to an object and back. Map reads the certification type
 * and crew member key from a positional result array, starting where the base columns end. The two
 * private static proxy methods read or write any property by its string name. The class attributes
 * declare the crew member key and certification type as a unique pair.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    [Unique("CrewMemberId", "CertificationType")]
    internal class CrewMemberCertification : EntityData
    {
        [Field(Length = 10)]
        public string CertificationType { get; set; }

        [Reference]
        public CrewMember CrewMember { get; set; }

        [Field]
        public System.Guid CrewMemberId { get; set; }

        /// <summary>
        /// Reads this class's columns in name order, starting from the position base.Map returns.
        /// For example, if base.Map returns 3, CertificationType comes from results[3] and
        /// CrewMemberId from results[4], and 5 is returned for whoever reads next.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);

            CertificationType = (string)results[index++].DbNullable();
            // The key is unboxed straight to Guid, with no DbNullable step, so this column must
            // hold a Guid.
            CrewMemberId = (System.Guid)results[index++];

            return index;
        }

        /// <summary>
        /// Returns a property by name. A null object yields null, and a name with no case goes to
        /// ProxyData.GetProxyOutOfRange before null is returned.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            if (obj == null)
                return null;

            var entity = (CrewMemberCertification)obj;
            switch (name)
            {
                case "Id": return entity.Id;
                case "CertificationType": return entity.CertificationType;
                case "CrewMember": return entity.CrewMember;
                case "CrewMemberId": return entity.CrewMemberId;
            }

            ProxyData.GetProxyOutOfRange(name, entity);
            return null;
        }

        private static CrewMemberCertification ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null object gets a fresh instance; otherwise the given one is changed in place. A
            // null value for Id or CrewMemberId fails the unboxing cast.
            var entity = obj != null ? (CrewMemberCertification)obj : new CrewMemberCertification();

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (System.Guid)nameValue.Value;
                        break;
                    case "CertificationType":
                        entity.CertificationType = (string)nameValue.Value;
                        break;
                    case "CrewMember":
                        entity.CrewMember = (CrewMember)nameValue.Value;
                        break;
                    case "CrewMemberId":
                        entity.CrewMemberId = (System.Guid)nameValue.Value;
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
