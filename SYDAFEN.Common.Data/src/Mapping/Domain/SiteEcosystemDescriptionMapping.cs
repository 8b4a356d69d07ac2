/*
 * Converts a site ecosystem description between its domain object and its entity, including its
 * plot measurement and its collection of site ecosystem locations. Mappings registers one
 * converter per direction. Each converter runs the inherited base copy, copies the Bgc
 * classification fields and SiteUniformity, and passes the nested measurement and the location
 * collection to Mapper.Map with the target type named explicitly. The load direction wraps all of
 * its writes between TrackingOff and TrackingOn.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SiteEcosystemDescriptionMapping : RequiredCommentedMapping
    {
        #region IEntityMapping Members

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof(SiteEcosystemDescription), typeof(Entity.SiteEcosystemDescription)),
                        DomainToEntity
                    },
                    {
                        new MapKey(typeof(Entity.SiteEcosystemDescription), typeof(SiteEcosystemDescription)),
                        EntityToDomain
                    }
                };
            }
        }

        #endregion

        #region Mapping Methods

        public void DomainToEntity(object domain, object entity)
        {
            var source = (SiteEcosystemDescription)domain;
            var target = (Entity.SiteEcosystemDescription)entity;

            // These static types do not match the Comments-copying overloads of
            // RequiredCommentedMapping, so this call binds to a more general inherited overload
            // and Comments is not copied by this step.
            base.DomainToEntity(source as IdSelfTracking, target as EntityData);

            target.BgcZone = source.BgcZone;
            target.BgcPhase = source.BgcPhase;
            target.BgcSubzone = source.BgcSubzone;
            target.BgcVariant = source.BgcVariant;
            // The navigation object and PlotMeasurementId are both copied, so the entity gets the
            // reference and the key side by side.
            target.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>(source.PlotMeasurement);
            target.PlotMeasurementId = source.PlotMeasurementId;
            target.SiteEcosystemLocations = Mapper.Map<ICollection<Entity.SiteEcosystemLocation>>(source.SiteEcosystemLocations);
            target.SiteUniformity = source.SiteUniformity;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.SiteEcosystemDescription)entity;
            var target = (SiteEcosystemDescription)domain;

            target.TrackingOff();

            base.EntityToDomain(source as EntityData, target as IdSelfTracking);

            target.BgcZone = source.BgcZone;
            target.BgcPhase = source.BgcPhase;
            target.BgcSubzone = source.BgcSubzone;
            target.BgcVariant = source.BgcVariant;
            target.PlotMeasurement = Mapper.Map<PlotMeasurement>(source.PlotMeasurement);
            target.PlotMeasurementId = source.PlotMeasurementId;
            // Locations come back as an IIdSelfTrackingCollection of domain objects, while the
            // save direction builds an ICollection of entities.
            target.SiteEcosystemLocations = Mapper.Map<IIdSelfTrackingCollection<SiteEcosystemLocation>>(source.SiteEcosystemLocations);
            target.SiteUniformity = source.SiteUniformity;

            target.TrackingOn();
        }
        #endregion

    }
}
