/*
 * Converts site diagram records in both directions between the domain model and the persistence
 * entity, registering one converter per direction under a (source, target) MapKey. Each converter
 * casts its arguments and runs the base EntityMapping step. It then copies the document and site
 * visit references through Mapper.Map, along with their id fields and the diagram type. The
 * domain-bound conversion happens between TrackingOff and TrackingOn calls on the domain model.
 */
using System.Collections.Generic;

using IsKeyComparer = SYDAFEN.Common.Utility.Map.MapKeyComparer;
using Converter = SYDAFEN.Common.Utility.Map.Converter;
using MapKey = SYDAFEN.Common.Utility.Map.MapKey;

using EntityMapping = SYDAFEN.Common.Data.Mapping.Core.EntityMapping;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    using Entity = SYDAFEN.Common.Data.Entity;
    using Domain = SYDAFEN.Common.Domain.Data;

    internal class PlotDiagramMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(comparer: new IsKeyComparer())
                {
                    { new MapKey(typeof (Domain.SiteDiagram), typeof (Entity.SiteDiagram)), DomainToEntity },
                    { new MapKey(typeof (Entity.SiteDiagram), typeof (Domain.SiteDiagram)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            // The casts throw InvalidCastException if the objects are not the SiteDiagram types
            // named in this converter's MapKey.
            var domainModel = (Domain.SiteDiagram)domain;
            var entityModel = (Entity.SiteDiagram)entity;

            base.DomainToEntity(
                domain: domainModel,
                entity: entityModel);

            // The navigation object and its id are copied from separate domain properties, so this
            // step does not make them agree with each other.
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

        public void EntityToDomain(object entity, object domain)
        {
            var entityModel = (Entity.SiteDiagram)entity;
            var domainModel = (Domain.SiteDiagram)domain;

            // Tracking is turned off before the base step, so every assignment, inherited ones
            // included, falls between this call and TrackingOn.
            domainModel.TrackingOff();

            base.EntityToDomain(
                entity: entityModel,
                domain: domainModel);

            domainModel.Document =
                Mapper.Map<Domain.Document>(
                    source: entityModel.Document);

            domainModel.DocumentId =
                entityModel.DocumentId;

            // The site visit is converted by Mapper.Map into the domain type, and the returned
            // object replaces the current reference.
            domainModel.SiteVisit =
                Mapper.Map<Domain.SiteVisit>(source: entityModel.SiteVisit);

            domainModel.SiteVisitId =
                entityModel.SiteVisitId;

            domainModel.Type =
                entityModel.Type;

            domainModel.TrackingOn();
        }
    }
}
