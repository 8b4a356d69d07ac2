/*
 * Registers two converters that copy a photo between its domain and entity forms, keyed by their
 * source and target type pair. Each converter casts its arguments, runs the commented base copy,
 * then maps the related document and site visit through Mapper and copies each id beside its
 * object. The entity-to-domain direction pauses change tracking before any assignment and resumes
 * it only at the end.
 */
using System.Collections.Generic;

using IsKeyComparer = SYDAFEN.Common.Utility.Map.MapKeyComparer;
using Converter = SYDAFEN.Common.Utility.Map.Converter;
using MapKey = SYDAFEN.Common.Utility.Map.MapKey;

using CommentedMapping = SYDAFEN.Common.Data.Mapping.Core.CommentedMapping;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    using Entity = SYDAFEN.Common.Data.Entity;
    using Domain = SYDAFEN.Common.Domain.Data;

    /// <summary>
    /// Maps photos both ways, copying the same document, site visit and type fields as the site
    /// diagram mapping.
    /// </summary>
    internal class PhotoMapping : CommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every read of Mappings, and MapKeyComparer decides
                // when two type pairs count as the same key.
                return new Dictionary<MapKey, Converter>(comparer: new IsKeyComparer())
                {
                    { new MapKey(typeof (Domain.Photo), typeof (Entity.Photo)), DomainToEntity },
                    { new MapKey(typeof (Entity.Photo), typeof (Domain.Photo)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// Copies the base fields first, then the photo's document, site visit and type onto the
        /// entity.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            // These direct casts throw InvalidCastException if the converter is handed objects of
            // any other type.
            var domainModel = (Domain.Photo)domain;
            var entityModel = (Entity.Photo)entity;

            base.DomainToEntity(
                source: domainModel,
                target: entityModel);

            // The document is converted through Mapper, while its id is copied separately below,
            // so both the navigation and the key are set.
            entityModel.Document =
                Mapper.Map<Entity.Document>(
                    source: domainModel.Document);

            entityModel.DocumentId =
                domainModel.DocumentId;

            entityModel.SiteVisit =
                Mapper.Map<Entity.SiteVisit>(
                    source: domainModel.SiteVisit);

            entityModel.SiteVisitId =
                domainModel.SiteVisitId;

            entityModel.Type =
                domainModel.Type;
        }

        /// <summary>
        /// Loads a photo from the entity, with tracking off while its fields are set.
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var entityModel = (Entity.Photo)entity;
            var domainModel = (Domain.Photo)domain;

            // This must precede the base copy, because the base mapping also assigns properties on
            // this domain object.
            domainModel.TrackingOff();

            base.EntityToDomain(
                source: entityModel,
                target: domainModel);

            domainModel.Document =
                Mapper.Map<Domain.Document>(
                    source: entityModel.Document);

            domainModel.DocumentId =
                entityModel.DocumentId;

            domainModel.SiteVisit =
                Mapper.Map<Domain.SiteVisit>(
                    source: entityModel.SiteVisit);

            domainModel.SiteVisitId =
                entityModel.SiteVisitId;

            domainModel.Type =
                entityModel.Type;

            // There is no try/finally, so an exception thrown by any earlier mapping leaves
            // tracking off.
            domainModel.TrackingOn();
        }
    }
}
