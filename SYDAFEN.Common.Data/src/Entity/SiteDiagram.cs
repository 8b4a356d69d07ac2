/*
 * Links a site visit to a document with a short type code. The object is filled from a data row
 * and read or written by property name. Map reads the visit key, the document key and the type in
 * the order of their Ordinal values 1, 2 and 3, after the columns base.Map takes. ORM_GetProxy and
 * ORM_SetProxy switch over the same six names, including the inherited Id.
 */
namespace SYDAFEN.Common.Data.Entity
{
    using System;
    using System.Collections.Generic;
    using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
    using SYDAFEN.Common.ORM.Attribute;
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Extensions;





    /// <summary>
    /// Names the DocumentId and SiteVisitId pair; both are non-nullable Guids that Map reads with
    /// direct casts.
    /// </summary>
    [UniqueAttribute( "DocumentId", "SiteVisitId" )]
    [EntityAttribute()]
    internal class SiteDiagram : EntityData
    {
        [ReferenceAttribute()]
        public Document Document { get; set; }

        [FieldAttribute( Ordinal = 2 )]
        public Guid DocumentId { get; set; }

        [ReferenceAttribute()]
        public SiteVisit SiteVisit { get; set; }

        [FieldAttribute( Ordinal = 1 )]
        public Guid SiteVisitId { get; set; }

        [FieldAttribute( Ordinal = 3,
                         Length = 10 )]
        public String Type { get; set; }

        /// <summary>
        /// Starts at the index base.Map returns and returns the index after the third column. From
        /// 1, for example, it reads results[1] through results[3] and returns 4. The two Guid
        /// columns are cast directly, so a DBNull in either fails; only Type passes through
        /// DbNullable.
        /// </summary>
        public override Int32 Map( Object[] results )
        {
            var position = base.Map(results);

            this.SiteVisitId = (Guid)results[position++];
            this.DocumentId  = (Guid)results[position++];
            this.Type        = (String)results[position++].DbNullable();

            return position;
        }

        /// <summary>
        /// Gives null for a null obj, and for an unknown name once ProxyData.GetProxyOutOfRange
        /// returns. Otherwise it gives the property value, with Guids boxed.
        /// </summary>
        private static Object ORM_GetProxy( Object obj, String name )
        {
            Object proxy = null;

            if ( obj!=null )
            {
                var entity = (SiteDiagram)obj;

                switch ( name )
                {
                    case "Id":
                        proxy = entity.Id;
                        break;
                    case "Document":
                        proxy = entity.Document;
                        break;
                    case "DocumentId":
                        proxy = entity.DocumentId;
                        break;
                    case "SiteVisit":
                        proxy = entity.SiteVisit;
                        break;
                    case "SiteVisitId":
                        proxy = entity.SiteVisitId;
                        break;
                    case "Type":
                        proxy = entity.Type;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange( name, entity );
                        break;
                }
            }

            return proxy;
        }

        /// <summary>
        /// Fills obj, or a new SiteDiagram when obj is null, and returns that instance. Document
        /// and SiteVisit are set independently of DocumentId and SiteVisitId, so a caller that sets
        /// one should set its partner too. A null value for either Guid name fails the unboxing
        /// cast.
        /// </summary>
        private static SiteDiagram ORM_SetProxy( Object obj, IEnumerable<NameValue> nameValues )
        {
            var entity = obj != null ? (SiteDiagram)obj : new SiteDiagram();

            nameValues.ForEach( nameValue =>
            {
                switch ( nameValue.Name )
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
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
                        ProxyData.SetProxyOutOfRange( nameValue, entity );
                        break;
                }
            } );

            return entity;
        }
    }

}
