/*
 * Converts log assessment records in both directions between the domain model and the persistence
 * entity. Mappings registers one converter per direction under a (source type, target type) key.
 * Each converter casts its object arguments and runs the base EntityMapping step first. It then
 * copies the log fields one by one and sends the tree measurement reference through Mapper.Map.
 * The entity-to-domain path runs all of its assignments between TrackingOff and TrackingOn on the
 * domain model, and it turns the entity's float length back into a whole number.
 */
using System.Collections.Generic;

using IsKeyComparer = SYDAFEN.Common.Utility.Map.MapKeyComparer;
using Converter = SYDAFEN.Common.Utility.Map.Converter;
using MapKey = SYDAFEN.Common.Utility.Map.MapKey;

using EntityMapping = SYDAFEN.Common.Data.Mapping.Core.EntityMapping;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    using Domain = SYDAFEN.Common.Domain.Data;
    using Entity = SYDAFEN.Common.Data.Entity;

    internal class LogAssessmentMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every read and compared with MapKeyComparer; the
                // two keys differ only in which type is the source and which is the target.
                return new Dictionary<MapKey, Converter>(comparer: new IsKeyComparer())
                {
                    { new MapKey(typeof (Domain.LogAssessment), typeof (Entity.LogAssessment)), DomainToEntity },
                    { new MapKey(typeof (Entity.LogAssessment), typeof (Domain.LogAssessment)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            // These casts throw InvalidCastException if the caller passes objects other than the
            // LogAssessment types named in this converter's key.
            var domainModel = (Domain.LogAssessment) domain;
            var entityModel = (Entity.LogAssessment) entity;

            base.DomainToEntity(
                domain: domainModel,
                entity: entityModel);

            entityModel.Defects =
                domainModel.Defects;

            entityModel.Grade =
                domainModel.Grade;

            entityModel.IsLastLog =
                domainModel.IsLastLog;

            // Widens the domain length to float? and keeps null as null, so a domain length of 12
            // is stored as 12.0f.
            entityModel.Length =
                domainModel.Length == null ? (float?) null : (float?) domainModel.Length;

            entityModel.LogNumber =
                domainModel.LogNumber;

            entityModel.PercentSound =
                domainModel.PercentSound;

            entityModel.TreeMeasurement =
                Mapper.Map<Entity.TreeMeasurement>(
                    source: domainModel.TreeMeasurement);

            entityModel.TreeMeasurementId =
                domainModel.TreeMeasurementId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var entityModel = (Entity.LogAssessment)entity;
            var domainModel = (Domain.LogAssessment)domain;

            // Every assignment below, the base step included, runs between this call and
            // TrackingOn at the end; if any step throws, TrackingOn is not reached.
            domainModel.TrackingOff();

            base.EntityToDomain(
                entity: entityModel,
                domain: domainModel);

            domainModel.Defects =
                entityModel.Defects;

            domainModel.Grade =
                entityModel.Grade;

            domainModel.IsLastLog =
               entityModel.IsLastLog;

            // Convert.ToInt32 rounds the float to the nearest integer and sends halves to the even
            // neighbour, so 12.7 gives 13, 12.5 gives 12 and 13.5 gives 14; a value outside the
            // int range throws OverflowException.
            domainModel.Length =
                entityModel.Length == null ? (int?)null : System.Convert.ToInt32(entityModel.Length.Value);

            domainModel.LogNumber =
                entityModel.LogNumber;

            domainModel.PercentSound =
                entityModel.PercentSound;

            domainModel.TreeMeasurement =
                Mapper.Map<Domain.TreeMeasurement>(
                    source: entityModel.TreeMeasurement);

            domainModel.TreeMeasurementId =
                entityModel.TreeMeasurementId;

            domainModel.TrackingOn();
        }
    }
}
