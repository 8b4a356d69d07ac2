/*
 * Converts a site ecosystem location between its domain object and its entity: BecSiteSeries, the
 * land cover id, the soil moisture and nutrient regimes, the series percentage and the
 * SiteEcosystemDescription it points to. Mappings registers one converter per direction. Each
 * converter runs the inherited base copy and then the field assignments. The description itself
 * goes through Mapper.Map, the same way SiteEcosystemDescriptionMapping passes its location
 * collection through Mapper.Map. On load, every write happens between TrackingOff and TrackingOn.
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
    internal class SiteEcosystemLocationMapping : RequiredCommentedMapping
    {
        #region IEntityMapping Members

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof(SiteEcosystemLocation), typeof(Entity.SiteEcosystemLocation)),
                        DomainToEntity
                    },
                    {
                        new MapKey(typeof(Entity.SiteEcosystemLocation), typeof(SiteEcosystemLocation)),
                        EntityToDomain
                    }
                };
            }
        }

        #endregion

        #region Mapping Methods

        public void DomainToEntity(object domain, object entity)
        {
            var source = (SiteEcosystemLocation)domain;
            var target = (Entity.SiteEcosystemLocation)entity;

            // The IdSelfTracking and EntityData casts choose the inherited overload by static
            // type, not the Comments-copying overloads of RequiredCommentedMapping.
            base.DomainToEntity(source as IdSelfTracking, target as EntityData);

            target.BecSiteSeries = source.BecSiteSeries;
            target.LandCoverClassificationId = source.LandCoverClassificationId;
            target.SiteDescriptionLocation = source.SiteDescriptionLocation;
            // The related description is converted as a whole object by Mapper.Map, and its id is
            // copied separately on the next line.
            target.SiteEcosystemDescription = Mapper.Map<Entity.SiteEcosystemDescription> (source.SiteEcosystemDescription);
            target.SiteEcosystemDescriptionId = source.SiteEcosystemDescriptionId;
            target.SiteSeriesPercentage = source.SiteSeriesPercentage;
            target.SoilMoistureRegime = source.SoilMoistureRegime;
            target.SoilNutrientRegime = source.SoilNutrientRegime;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.SiteEcosystemLocation)entity;
            var target = (SiteEcosystemLocation)domain;

            target.TrackingOff();

            base.EntityToDomain(source as EntityData, target as IdSelfTracking);

            target.BecSiteSeries = source.BecSiteSeries;
            target.LandCoverClassificationId = source.LandCoverClassificationId;
            target.SiteDescriptionLocation = source.SiteDescriptionLocation;
            // Load mirrors save: the entity description is converted to the domain type, and then
            // the id is copied.
            target.SiteEcosystemDescription = Mapper.Map<SiteEcosystemDescription>(source.SiteEcosystemDescription);
            target.SiteEcosystemDescriptionId = source.SiteEcosystemDescriptionId;
            target.SiteSeriesPercentage = source.SiteSeriesPercentage;
            target.SoilMoistureRegime = source.SoilMoistureRegime;
            target.SoilNutrientRegime = source.SoilNutrientRegime;

            target.TrackingOn();
        }
        #endregion

    }
}
