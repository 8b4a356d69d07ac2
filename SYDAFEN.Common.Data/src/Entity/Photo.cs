/*
 * Links a document to a site visit as a photo with a short type code, and inherits comments from
 * CommentedEntity. The Unique attribute marks the DocumentId and SiteVisitId pair as unique. Map
 * reads the inherited columns through base.Map before its own. The two static proxy methods get or
 * set one property by name and hand unknown names to ProxyData.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    // Inherits CommentedEntity
    [Entity]
    [Unique("DocumentId", "SiteVisitId")]
    internal class Photo : CommentedEntity
    {
        /// <summary>
        /// Ordinals 1 to 3 give the order in which Map reads these columns, after the ones consumed
        /// by base.Map.
        /// </summary>
        [Field(Ordinal = 1)]
        public Guid SiteVisitId { get; set; }
        [Reference]
        public SiteVisit SiteVisit { get; set; }
        [Field(Ordinal = 2)]
        public Guid DocumentId { get; set; }
        [Reference]
        public Document Document { get; set; }

        [Field(Ordinal = 3, Length = 10)]
        public String Type { get; set; }

        // Mapping And Setup

        public override int Map(object[] results)
        {
            // base.Map fills the inherited columns, and its return value is the index of
            // SiteVisitId; the result is that index plus three, so if base returned 2 this returns
            // 5.
            Int32 ordinal = base.Map(results);
            SiteVisitId = (Guid)results[ordinal++];
            DocumentId = (Guid)results[ordinal++];
            // Type may be null in the row, so it goes through DbNullable; the two Guid ids are
            // unboxed directly and must hold values.
            Type = (String)results[ordinal++].DbNullable();
            return ordinal;
        }

        /// <summary>
        /// Returns the named value boxed, or null for a null obj; Comments is the inherited
        /// property and can be read here alongside this class's own.
        /// </summary>
        private static Object ORM_GetProxy(Object obj, String name)
        {
            Object proxyValue = null;
            if (obj != null)
            {
                Photo entity = (Photo)obj;
                switch (name)
                {
                    case "Id":
                        proxyValue = entity.Id;
                        break;
                    case "Comments":
                        proxyValue = entity.Comments;
                        break;
                    case "Document":
                        proxyValue = entity.Document;
                        break;
                    case "DocumentId":
                        proxyValue = entity.DocumentId;
                        break;
                    case "SiteVisit":
                        proxyValue = entity.SiteVisit;
                        break;
                    case "SiteVisitId":
                        proxyValue = entity.SiteVisitId;
                        break;
                    case "Type":
                        proxyValue = entity.Type;
                        break;
                    default:
                        // Will throw an exception
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return proxyValue;
        }

        /// <summary>
        /// Applies each pair to obj or, when obj is null, to a new Photo with default values, and a
        /// later pair overrides an earlier one with the same name. Document and DocumentId, like
        /// SiteVisit and SiteVisitId, are set separately, so one does not update the other.
        /// </summary>
        private static Photo ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            Photo entity = (obj == null) ? new Photo() : (Photo)obj;
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        // A null value for Id, DocumentId or SiteVisitId throws on unboxing;
                        // Comments, Type and the two references accept null.
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string)nameValue.Value;
                        break;
                    case "Document":
                        entity.Document = (Document)nameValue.Value;
                        break;
                    case "DocumentId":
                        entity.DocumentId = (Guid)nameValue.Value;
                        break;
                    case "SiteVisit":
                        entity.SiteVisit = (SiteVisit)nameValue.Value;
                        break;
                    case "SiteVisitId":
                        entity.SiteVisitId = (Guid)nameValue.Value;
                        break;
                    case "Type":
                        entity.Type = (String)nameValue.Value;
                        break;
                    default:
                        // Will throw an exception
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });
            return entity;
        }
    }
}
