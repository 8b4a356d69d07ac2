/*
 * Converts succession interpretation disturbances between the domain object and the data entity in
 * both directions. Each converter lets the base entity mapping copy shared fields first and then
 * copies the disturbance and its rank. It also converts the parent succession interpretation
 * through the shared Mapper and copies the parent id on its own.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Targeting.Utility;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class SuccessionInterpretationDisturbanceMapping : EntityMapping
    {
        #region Methods

        #region Public

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each key pairs a source type with a target type, so the same two classes get one
                // converter per direction.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof (SuccessionInterpretationDisturbance),
                                   typeof (Entity.SuccessionInterpretationDisturbance)),
                        DomainToEntity
                        },
                        {
                            new MapKey(typeof (Entity.SuccessionInterpretationDisturbance),
                                       typeof (SuccessionInterpretationDisturbance)),
                            EntityToDomain
                            }
                };

                return mappings;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var item = (SuccessionInterpretationDisturbance)domain;
            var success = (Entity.SuccessionInterpretationDisturbance)entity;

            base.DomainToEntity(item, success);


            success.Disturbance = item.Disturbance;
            success.Rank = item.Rank;
            // The parent is converted as a whole object by Mapper, which finds the converter
            // registered for that type pair, and the id is assigned separately right after it.
            success.SuccessionInterpretation = Mapper.Map<Entity.SuccessionInterpretation>(item.SuccessionInterpretation);
            success.SuccessionInterpretationId = item.SuccessionInterpretationId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var success = (Entity.SuccessionInterpretationDisturbance)entity;
            var item = (SuccessionInterpretationDisturbance)domain;

            // All assignments, including the nested conversion, run with tracking off, and it is
            // switched on again only at the end.
            item.TrackingOff();

            base.EntityToDomain(success, item);

            item.Disturbance = success.Disturbance;
            item.Rank = success.Rank;
            item.SuccessionInterpretation = Mapper.Map<SuccessionInterpretation>(success.SuccessionInterpretation);
            item.SuccessionInterpretationId = success.SuccessionInterpretationId;

            item.TrackingOn();
        }

        #endregion

        #endregion
    }
}
