/*
 * Converts SiteDiagram objects between their domain and entity forms in both directions,
 * registered under type pairs in Mappings. Each converter casts its arguments and runs the base
 * copy first. It then maps the document and site visit references through Mapper and copies their
 * ids and Type directly.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{internal class PlotDiagramMapping : EntityMapping
{
public override IDictionary<MapKey, Converter> Mappings
{
get{
return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                       {
                           {
                               new MapKey(typeof(Common.Domain.Data.SiteDiagram),
                                          typeof(Entity.SiteDiagram)),
                               DomainToEntity
                               },
                           {
                               new MapKey(typeof(Entity.SiteDiagram),
                                          typeof(Common.Domain.Data.SiteDiagram)),
                               EntityToDomain
                               }
                       };
}
}
public void DomainToEntity(object domain, object entity)
        {
            var targetDomain = (Common.Domain.Data.SiteDiagram)domain;
            var target = (Entity.SiteDiagram)entity;

            base.DomainToEntity(targetDomain, target);

            // The nested reference goes through Mapper while its id is copied as a plain value, so
            // the two are written separately and are not checked against each other.
            target.Document = Mapper.Map<Entity.Document>(targetDomain.Document);
            target.DocumentId = targetDomain.DocumentId;
            target.SiteVisit = Mapper.Map<Entity.SiteVisit>(targetDomain.SiteVisit);
            target.SiteVisitId = targetDomain.SiteVisitId;
            target.Type = targetDomain.Type;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.SiteDiagram)entity;
            var target = (Common.Domain.Data.SiteDiagram)domain;

            // The reverse copy is wrapped in TrackingOff and TrackingOn, with the base copy inside
            // that span, in the same order as the NonVegetatedCover mapping.
            target.TrackingOff();
            base.EntityToDomain(source, target);

            target.Document = Mapper.Map<Common.Domain.Data.Document>(source.Document);
            target.DocumentId = source.DocumentId;
            target.SiteVisit = Mapper.Map<Common.Domain.Data.SiteVisit>(source.SiteVisit);
            target.SiteVisitId = source.SiteVisitId;
            target.Type = source.Type;

            target.TrackingOn();
        }
}}
