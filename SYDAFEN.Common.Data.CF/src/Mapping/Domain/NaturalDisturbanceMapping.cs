/*
 * Converts natural disturbances between the domain object and the data entity in both directions.
 * Mappings registers one converter for each (source, target) type pair. Each converter lets the
 * CommentedMapping base do its part first and then copies the disturbance's own scalar fields one
 * by one. Loading into the domain runs with tracking switched off.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    /// <summary>
    /// Mapping to/from NaturalDisturbance (Objects)
    /// </summary>
    /// <seealso cref="Common.Domain.Data.NaturalDisturbance" />
    internal class NaturalDisturbanceMapping : CommentedMapping
    {
        #region Converter mapping

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every get, and MapKeyComparer decides key equality,
                // so lookups depend on it rather than on MapKey's own equality.
                Dictionary<MapKey, Converter> map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {
                            new MapKey(typeof (Common.Domain.Data.NaturalDisturbance), typeof (Data.Entity.NaturalDisturbance)),
                            DomainToEntity
                            },
                        {
                            new MapKey(typeof (Data.Entity.NaturalDisturbance), typeof (Common.Domain.Data.NaturalDisturbance)),
                            EntityToDomain
                            }
                    };
                return map;
            }
        }

        #endregion

        #region Mapping functions
        public void DomainToEntity(object domain, object entity)
        {
            // Both casts throw InvalidCastException if the arguments are not these types, so this
            // converter must only be called for its registered pair.
            var toDo = (Common.Domain.Data.NaturalDisturbance) domain;
            var toDi = (Data.Entity.NaturalDisturbance) entity;

            base.DomainToEntity(toDo, toDi);
            toDi.SuccessionHistoryId = toDo.SuccessionHistoryId;
            toDi.Code = toDo.Code;
            toDi.Year = toDo.Year;
            toDi.DisturbancePercent = toDo.DisturbancePercent;
            toDi.MortalityPercent = toDo.MortalityPercent;
            toDi.MortalityBasis = toDo.MortalityBasis;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var toDi = (Data.Entity.NaturalDisturbance) entity;
            var toDo = (Common.Domain.Data.NaturalDisturbance) domain;

            // Tracking stays off for the base call and every assignment below, and it comes back
            // on only if all of them complete.
            toDo.TrackingOff();
            base.EntityToDomain(toDi, toDo);
            toDo.SuccessionHistoryId = toDi.SuccessionHistoryId;
            toDo.Code = toDi.Code;
            toDo.Year = toDi.Year;
            toDo.DisturbancePercent = toDi.DisturbancePercent;
            toDo.MortalityPercent = toDi.MortalityPercent;
            toDo.MortalityBasis = toDi.MortalityBasis;
            toDo.TrackingOn();
        }

        #endregion
    }
}
