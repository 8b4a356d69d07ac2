/*
 * Copies a calibration call between its domain object and its Entity counterpart, in both
 * directions. Mappings returns a dictionary, compared with MapKeyComparer, whose keys pair a
 * source type with a target type and whose values are the two converters below. Each converter
 * fills a target object it is handed; it does not create one. Scalar fields are copied one by one,
 * while ocular layers, non-vegetated covers and the site visit go through Mapper.Map, which
 * converts them by the mappings keyed for their own types. The EntityMapping base step runs before
 * the class-specific fields in each direction.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class CalibrationCallMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every read of Mappings. Each key is ordered (source
                // type, target type), matching the converter's first and second arguments.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(CalibrationCall), typeof(Entity.CalibrationCall)), DomainToEntity },
                    { new MapKey(typeof(Entity.CalibrationCall), typeof(CalibrationCall)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// Writes every CalibrationCall field onto the entity. It only reads the domain object and,
        /// unlike EntityToDomain, never calls TrackingOff or TrackingOn on it. Both casts throw
        /// InvalidCastException if the arguments are of other types.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var objectDomain = (CalibrationCall)domain;
            var objectEntity = (Entity.CalibrationCall)entity;
            base.DomainToEntity((IdSelfTracking)objectDomain, objectEntity);
            objectEntity.BasalAreaFactor = objectDomain.BasalAreaFactor;
            objectEntity.BryoidCoverPercent = objectDomain.BryoidCoverPercent;
            objectEntity.CallIdentifier = objectDomain.CallIdentifier;
            objectEntity.DeadStemsPerHectare = objectDomain.DeadStemsPerHectare;
            objectEntity.HerbCoverPercent = objectDomain.HerbCoverPercent;
            objectEntity.HerbCoverType = objectDomain.HerbCoverType;
            objectEntity.LandCoverClass = objectDomain.LandCoverClass;
            // The domain collection becomes an entity ICollection through Mapper.Map, which
            // depends on a mapping keyed for the element type. NonVegetatedCovers goes through
            // NonVegetatedCoverMapping, which in turn maps each cover's CalibrationCall back
            // through this class.
            objectEntity.OcularLayers = Mapper.Map<ICollection<Entity.OcularLayer>>(objectDomain.OcularLayers, false);
            objectEntity.ModifyingProcess = objectDomain.ModifyingProcess;
            objectEntity.NonVegetatedCoverPercent = objectDomain.NonVegetatedCoverPercent;
            objectEntity.NonVegetatedCovers = Mapper.Map<ICollection<Entity.NonVegetatedCover>>(objectDomain.NonVegetatedCovers, false);
            objectEntity.NumberOfTreePlots = objectDomain.NumberOfTreePlots;
            objectEntity.ShrubCrownClosurePercent = objectDomain.ShrubCrownClosurePercent;
            objectEntity.ShrubHeight = objectDomain.ShrubHeight;
            objectEntity.SitePositionMeso = objectDomain.SitePositionMeso;
            // The SiteVisit navigation object and SiteVisitId are set separately. The id comes
            // from the domain field, not from the mapped SiteVisit.
            objectEntity.SiteVisit = Mapper.Map<Data.Entity.SiteVisit>(objectDomain.SiteVisit, false);
            objectEntity.SiteVisitId = objectDomain.SiteVisitId;
            objectEntity.SoilMoistureRegime = objectDomain.SoilMoistureRegime;
            objectEntity.SoilNutrientRegime = objectDomain.SoilNutrientRegime;
            objectEntity.SurfaceExpression = objectDomain.SurfaceExpression;
            objectEntity.TotalBasalArea = objectDomain.TotalBasalArea;
            objectEntity.TotalDensity = objectDomain.TotalDensity;
        }

        /// <summary>
        /// Fills a domain CalibrationCall from an entity. NonVegetatedCovers, OcularLayers and
        /// SiteVisit are reassigned to whatever Mapper.Map returns, so existing collections on the
        /// domain object are replaced, not merged.
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var objectEntity = (Entity.CalibrationCall)entity;
            var objectDomain = (CalibrationCall)domain;
            // TrackingOff comes before the base call and TrackingOn after the last assignment.
            // Every write here, including those made by base.EntityToDomain and the nested maps,
            // therefore falls inside that pair. A new field must be assigned inside it too, so
            // that it is treated like the rest.
            objectDomain.TrackingOff();
            base.EntityToDomain(objectEntity, objectDomain);
            objectDomain.BasalAreaFactor = objectEntity.BasalAreaFactor;
            objectDomain.BryoidCoverPercent = objectEntity.BryoidCoverPercent;
            objectDomain.CallIdentifier = objectEntity.CallIdentifier;
            objectDomain.DeadStemsPerHectare = objectEntity.DeadStemsPerHectare;
            objectDomain.HerbCoverPercent = objectEntity.HerbCoverPercent;
            objectDomain.HerbCoverType = objectEntity.HerbCoverType;
            objectDomain.LandCoverClass = objectEntity.LandCoverClass;
            objectDomain.ModifyingProcess = objectEntity.ModifyingProcess;
            objectDomain.NonVegetatedCoverPercent = objectEntity.NonVegetatedCoverPercent;
            objectDomain.NonVegetatedCovers = Mapper.Map<IIdSelfTrackingCollection<NonVegetatedCover>>(objectEntity.NonVegetatedCovers, false);
            objectDomain.NumberOfTreePlots = objectEntity.NumberOfTreePlots;
            objectDomain.OcularLayers = Mapper.Map<IIdSelfTrackingCollection<OcularLayer>>(objectEntity.OcularLayers, false);
            objectDomain.ShrubCrownClosurePercent = objectEntity.ShrubCrownClosurePercent;
            objectDomain.ShrubHeight = objectEntity.ShrubHeight;
            objectDomain.SitePositionMeso = objectEntity.SitePositionMeso;
            objectDomain.SiteVisit = Mapper.Map<SiteVisit>(objectEntity.SiteVisit, false);
            objectDomain.SiteVisitId = objectEntity.SiteVisitId;
            objectDomain.SoilMoistureRegime = objectEntity.SoilMoistureRegime;
            objectDomain.SoilNutrientRegime = objectEntity.SoilNutrientRegime;
            objectDomain.SurfaceExpression = objectEntity.SurfaceExpression;
            objectDomain.TotalBasalArea = objectEntity.TotalBasalArea;
            objectDomain.TotalDensity = objectEntity.TotalDensity;
            objectDomain.TrackingOn();
        }
    }
}
