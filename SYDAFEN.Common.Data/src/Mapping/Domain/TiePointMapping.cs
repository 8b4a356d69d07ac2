/*
 * Converts tie points between the domain and entity models in both directions, registered through
 * Mappings. Each converter casts its arguments, runs the shared EntityMapping step first and
 * copies the azimuth, distance and offset values. Location, SiteNavigation and the
 * ReferenceFeatures collection go through Mapper, while the matching ids are copied directly.
 * Loading does its work between TrackingOff and TrackingOn.
 */
namespace SYDAFEN.Common.Data.Mapping.Domain
{
	using Core;
	using SYDAFEN.Common.Utility.Map;
	using System.Collections.Generic;
	using Utility.Exceptions;
	using Utility.Tracking;
	using Common.Domain.Data;

	internal class TiePointMapping : EntityMapping
	{
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
						{
							{new MapKey(typeof (TiePoint), typeof (Common.Data.Entity.TiePoint)), DomainToEntity},
							{
								new MapKey(typeof (Common.Data.Entity.TiePoint), typeof (TiePoint)),
								EntityToDomain
							}
						};
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
			// The casts throw InvalidCastException when a caller passes objects of other types,
			// before anything is written.
			var d = (TiePoint)domain;
			var e = (Common.Data.Entity.TiePoint)entity;

			base.DomainToEntity(d, e);

			e.FeatureToTiePointAzimuth = d.FeatureToTiePointAzimuth;
			e.FeatureToTiePointDistance = d.FeatureToTiePointDistance;
			e.GpsAzimuthOffset = d.GpsAzimuthOffset;
			// GpsDistanceOffset is filled from the distance offset. A null offset gives null.
			e.GpsDistanceOffset = d.GpsDistanceOffset == null ? null : (float?) d.GpsDistanceOffset;
			e.Location = Mapper.Map<Common.Data.Entity.Location>(d.Location);
			e.LocationId = d.LocationId;
			// The domain collection becomes a plain ICollection of entities here; the load path
			// maps the other way, into an IIdSelfTrackingCollection.
			e.ReferenceFeatures = Mapper.Map<ICollection<Common.Data.Entity.ReferenceFeature>>(d.ReferenceFeatures);
			e.SiteNavigation = Mapper.Map<Common.Data.Entity.SiteNavigation>(d.SiteNavigation);
			e.SiteNavigationId = d.SiteNavigationId;
        }

        public void EntityToDomain(object entity, object domain)
        {
			var e = (Common.Data.Entity.TiePoint)entity;
			var d = (TiePoint)domain;

			// Tracking stays off for the base step and all assignments below; new assignments
			// belong before TrackingOn.
			d.TrackingOff();

			base.EntityToDomain(e, d);
            
			d.FeatureToTiePointAzimuth = e.FeatureToTiePointAzimuth;
			d.FeatureToTiePointDistance = e.FeatureToTiePointDistance;
			d.GpsAzimuthOffset = e.GpsAzimuthOffset;
			// Loading mirrors the save path: GpsDistanceOffset takes the distance offset value, or
			// null when that offset is null.
			d.GpsDistanceOffset = e.GpsDistanceOffset == null ? null : (float?) e.GpsDistanceOffset;
			d.Location = Mapper.Map<Location>(e.Location);
			d.LocationId = e.LocationId;
			d.ReferenceFeatures = Mapper.Map<IIdSelfTrackingCollection<ReferenceFeature>>(e.ReferenceFeatures);
			d.SiteNavigation = Mapper.Map<SiteNavigation>(e.SiteNavigation);
			d.SiteNavigationId = e.SiteNavigationId;

			d.TrackingOn();
        }

        public TiePointMapping()
            : base()
        {
        }
	}
}
