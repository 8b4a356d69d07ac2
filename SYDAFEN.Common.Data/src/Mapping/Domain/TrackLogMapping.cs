/*
 * Converts track logs between domain and entity forms in both directions. Each converter runs the
 * shared EntityMapping step first, then maps the GpsFile and Site references through Mapper and
 * copies their ids. Loading into the domain object happens between TrackingOff and TrackingOn.
 */
namespace SYDAFEN.Common.Data.Mapping.Domain
{
	using Core;
	using SYDAFEN.Common.Utility.Map;
	using System.Collections.Generic;
	using Utility.Exceptions;
	using Common.Domain.Data;

	internal class TrackLogMapping : EntityMapping
	{
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
						{
							{new MapKey(typeof (TrackLog), typeof (Common.Data.Entity.TrackLog)), DomainToEntity},
							{
								new MapKey(typeof (Common.Data.Entity.TrackLog), typeof (TrackLog)),
								EntityToDomain
							}
						};
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
			var d = (TrackLog)domain;
			var e = (Common.Data.Entity.TrackLog)entity;

			base.DomainToEntity(d, e);

			// Mapper converts the related object and its id is copied separately, so both the
			// reference and the key are carried across.
			e.GpsFile = Mapper.Map<Common.Data.Entity.GpsFile>(d.GpsFile);
			e.GpsFileId = d.GpsFileId;
			e.Site = Mapper.Map<Common.Data.Entity.Site>(d.Site);
			e.SiteId = d.SiteId;
        }

        public void EntityToDomain(object entity, object domain)
        {
			var e = (Common.Data.Entity.TrackLog)entity;
				var d = (TrackLog)domain;

				d.TrackingOff();

				base.EntityToDomain(e, d);
            
				d.GpsFile = Mapper.Map<GpsFile>(e.GpsFile);
				d.GpsFileId = e.GpsFileId;
				d.Site = Mapper.Map<Site>(e.Site);
				d.SiteId = e.SiteId;

				d.TrackingOn();
        }

	}
}
