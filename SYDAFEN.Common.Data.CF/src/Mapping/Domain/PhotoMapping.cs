/*
 * Converts Photo between its domain and Entity forms, building on CommentedMapping for the shared
 * step that copies the identity. Mappings exposes one converter for each direction, keyed by
 * source type and target type. The related Document and SiteVisit objects are converted through
 * Mapper.Map. Their key values, DocumentId and SiteVisitId, are copied next to them, and Type is
 * copied as a plain value.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Enumeration;
using SYDAFEN.Common.ORM.UnitOfWork;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Enum;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    // A mapping definition to map between Domain and Entity object graphs.
    class PhotoMapping : CommentedMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each get returns a new dictionary holding exactly two pairs: Photo to entity and
                // entity to Photo.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                                    { new MapKey(typeof(Photo), typeof(Data.Entity.Photo)), DomainToEntity },
                                    { new MapKey(typeof(Data.Entity.Photo), typeof(Photo)), EntityToDomain }
                                };

                return mappings;
            }
        }

        // Converts an Photo Domain instance into an Photo Entity instance.
        public void DomainToEntity(object domain, object entity)
        {
            var source = (Photo)domain;
            var target = (Data.Entity.Photo)entity;

            // This call resolves at compile time to the inherited typed overload for these
            // argument types, so Id is set before the Photo fields are written.
            base.DomainToEntity(source, target);
            target.Document = Mapper.Map<Data.Entity.Document>(source.Document);
            target.DocumentId = source.DocumentId;
            target.SiteVisit = Mapper.Map<Data.Entity.SiteVisit>(source.SiteVisit);
            target.SiteVisitId = source.SiteVisitId;
            target.Type = source.Type;
        }

        // Converts an Photo Entity instance into an Photo Domain instance.
        public void EntityToDomain(object entity, object domain)
        {
            var source = (Data.Entity.Photo)entity;
            var target = (Photo)domain;

            // Writes made from here until TrackingOn run with tracking suspended, including the
            // writes done by the base call.
            target.TrackingOff();
            base.EntityToDomain(source, target);
            target.Document = Mapper.Map<Document>(source.Document);
            target.DocumentId = source.DocumentId;
            target.SiteVisit = Mapper.Map<SiteVisit>(source.SiteVisit);
            target.SiteVisitId = source.SiteVisitId;
            target.Type = source.Type;
            target.TrackingOn();
        }
    }
}
