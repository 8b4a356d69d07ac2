/*
 * Registers converters that copy a track log between its domain object and its entity object in
 * both directions. Each direction runs the shared base mapping first, then maps the GPS file and
 * the site through Mapper and copies their foreign keys. When filling a domain object, change
 * tracking is switched off for the whole copy and switched back on at the end.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class TrackLogMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on each read of the property, with MapKeyComparer
                // deciding which source and target type pairs are equal.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
                
                mappings.Add(new MapKey(typeof (Common.Domain.Data.TrackLog), typeof (Entity.TrackLog)),
                             DomainToEntity);
                mappings.Add(new MapKey(typeof (Entity.TrackLog), typeof (Common.Domain.Data.TrackLog)),
                             EntityToDomain);

                return mappings;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var from = (Common.Domain.Data.TrackLog) domain;
            var to = (Entity.TrackLog) entity;

            base.DomainToEntity(from, to);

            // The navigation object and its id are copied separately, so both end up set on the
            // entity.
            to.GpsFile = Mapper.Map<Entity.GpsFile>(from.GpsFile);
            to.GpsFileId = from.GpsFileId;

            to.Site = Mapper.Map<Entity.Site>(from.Site);
            to.SiteId = from.SiteId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var from = (Entity.TrackLog)entity;
            var to = (Common.Domain.Data.TrackLog)domain;

            // Tracking is switched off before any assignment, including those the base makes, and
            // switched back on only after the last one.
            to.TrackingOff();

            base.EntityToDomain(from, to);

            to.GpsFile = Mapper.Map<Common.Domain.Data.GpsFile>(from.GpsFile);
            to.GpsFileId = from.GpsFileId;

            to.Site = Mapper.Map<Common.Domain.Data.Site>(from.Site);
            to.SiteId = from.SiteId;

            to.TrackingOn();
        }
    }
}
