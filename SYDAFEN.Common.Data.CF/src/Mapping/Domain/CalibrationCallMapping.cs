/*
 * Converts a calibration call between its domain and entity forms in both directions. Mappings
 * registers each converter under a key made of the source and target types. Each converter lets
 * the base class copy the shared fields first, then copies the call's own fields. Nested objects
 * and collections go back through Mapper.Map, so they rely on mappings registered for their own
 * types.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class CalibrationCallMapping : Core.EntityMapping
    {
        #region Properties

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every get; MapKeyComparer decides key equality, and
                // the two keys differ only in which type is the source.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                                   {
                                       {
                                           new MapKey(
                                           typeof(CalibrationCall), typeof(Entity.CalibrationCall)),
                                           DomainToEntity
                                           },
                                       {
                                           new MapKey(
                                           typeof(Entity.CalibrationCall), typeof(CalibrationCall)),
                                           EntityToDomain
                                           }
                                   };

                return mappings;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Maps converts the domain CalibrationCall object into an entity CalibrationCall object.
        /// </summary>
        /// <param name="domain">Domain object</param>
        /// <param name="entity">Entity object</param>
        public void DomainToEntity(object domain, object entity)
        {
            // Both casts throw InvalidCastException if objects of other types are passed in.
            var domainObject = (CalibrationCall)domain;
            var entityObject = (Entity.CalibrationCall)entity;
            // The base class maps its shared fields first; the lines below add only what belongs
            // to a calibration call.
            base.DomainToEntity(domainObject, entityObject);

            // copy the top level fields
            entityObject.BasalAreaFactor = domainObject.BasalAreaFactor;
            entityObject.BryoidCoverPercent = domainObject.BryoidCoverPercent;
            entityObject.CallIdentifier = domainObject.CallIdentifier;
            entityObject.DeadStemsPerHectare = domainObject.DeadStemsPerHectare;
            entityObject.HerbCoverPercent = domainObject.HerbCoverPercent;
            entityObject.HerbCoverType = domainObject.HerbCoverType;

            entityObject.LandCoverClass = domainObject.LandCoverClass;

            // Mapper.Map converts the collection to the type named here: ICollection of entity
            // items in this direction, and IIdSelfTrackingCollection of domain items in
            // EntityToDomain.
            entityObject.OcularLayers = Mapper.Map<
                ICollection<Data.Entity.OcularLayer>>(
                domainObject.OcularLayers, false);
            entityObject.ModifyingProcess = domainObject.ModifyingProcess;

            entityObject.NonVegetatedCoverPercent = domainObject.NonVegetatedCoverPercent;
            entityObject.NonVegetatedCovers = Mapper.Map<ICollection<Entity.NonVegetatedCover>>(
                domainObject.NonVegetatedCovers, false);
            entityObject.NumberOfTreePlots = domainObject.NumberOfTreePlots;
            entityObject.ShrubCrownClosurePercent = domainObject.ShrubCrownClosurePercent;
            entityObject.ShrubHeight = domainObject.ShrubHeight;
            entityObject.SitePositionMeso = domainObject.SitePositionMeso;

            // SiteVisitId is copied directly rather than taken from the mapped SiteVisit, so the
            // key is set whatever the nested map returns.
            entityObject.SiteVisit = Mapper.Map<Entity.SiteVisit>(domainObject.SiteVisit, false);
            entityObject.SiteVisitId = domainObject.SiteVisitId;

            entityObject.SoilMoistureRegime = domainObject.SoilMoistureRegime;
            entityObject.SoilNutrientRegime = domainObject.SoilNutrientRegime;
            entityObject.SurfaceExpression = domainObject.SurfaceExpression;
            entityObject.TotalBasalArea = domainObject.TotalBasalArea;
            entityObject.TotalDensity = domainObject.TotalDensity;
        }

        /// <summary>
        /// Maps converts the entity CalibrationCall object into a domain CalibrationCall object.
        /// </summary>
        /// <param name="entity">Entity object</param>
        /// <param name="domain">Domain object</param>
        public void EntityToDomain(object entity, object domain)
        {
            var entityObject = (Entity.CalibrationCall)entity;
            var domainObject = (CalibrationCall)domain;
            // Tracking is turned off before anything is written to the domain object, including
            // the base's writes. It comes back on only after the last field, so the whole copy
            // runs with tracking off.
            domainObject.TrackingOff();
            base.EntityToDomain(entityObject, domainObject);

            // copy the top level fields
            domainObject.BasalAreaFactor = entityObject.BasalAreaFactor;
            domainObject.BryoidCoverPercent = entityObject.BryoidCoverPercent;
            domainObject.CallIdentifier = entityObject.CallIdentifier;
            domainObject.DeadStemsPerHectare = entityObject.DeadStemsPerHectare;
            domainObject.HerbCoverPercent = entityObject.HerbCoverPercent;
            domainObject.HerbCoverType = entityObject.HerbCoverType;

            domainObject.LandCoverClass = entityObject.LandCoverClass;
            domainObject.ModifyingProcess = entityObject.ModifyingProcess;

            domainObject.NonVegetatedCoverPercent = entityObject.NonVegetatedCoverPercent;
            // Entity collections come back as IIdSelfTrackingCollection of domain items, the
            // counterpart of the ICollection used in DomainToEntity.
            domainObject.NonVegetatedCovers = Mapper.Map<IIdSelfTrackingCollection<NonVegetatedCover>>(
                entityObject.NonVegetatedCovers, false);

            domainObject.NumberOfTreePlots = entityObject.NumberOfTreePlots;
            domainObject.OcularLayers = Mapper.Map<IIdSelfTrackingCollection<OcularLayer>>(
                entityObject.OcularLayers, false);
            domainObject.ShrubCrownClosurePercent = entityObject.ShrubCrownClosurePercent;
            domainObject.ShrubHeight = entityObject.ShrubHeight;
            domainObject.SitePositionMeso = entityObject.SitePositionMeso;

            // As in the other direction, the nested visit is mapped and its id is copied on its
            // own.
            domainObject.SiteVisit = Mapper.Map<SiteVisit>(entityObject.SiteVisit, false);
            domainObject.SiteVisitId = entityObject.SiteVisitId;

            domainObject.SoilMoistureRegime = entityObject.SoilMoistureRegime;
            domainObject.SoilNutrientRegime = entityObject.SoilNutrientRegime;
            domainObject.SurfaceExpression = entityObject.SurfaceExpression;
            domainObject.TotalBasalArea = entityObject.TotalBasalArea;
            domainObject.TotalDensity = entityObject.TotalDensity;
            // Tracking resumes only here, after every field and nested map has been set; later
            // changes to the object run with tracking on.
            domainObject.TrackingOn();
        }

        #endregion Methods
    }
}
