/*
 * Converts succession interpretation tree species between the domain object and the data entity in
 * both directions. Unlike the other mappings here, it derives from EntityMapping, whose
 * DomainToEntity and EntityToDomain run before the species' own fields are copied. The parent
 * SuccessionInterpretation goes through Mapper.Map alongside its id, and loading into the domain
 * runs with tracking off.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    /// <summary>
    /// Mapping to/from SuccessionInterpretationTreeSpecies (Objects)
    /// </summary>
    /// <seealso cref="SuccessionInterpretationTreeSpecies" />
    internal class SuccessionInterpretationTreeSpeciesMapping : EntityMapping
    {
        #region Converter mapping

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each key pairs the unqualified domain type with
                // Data.Entity.SuccessionInterpretationTreeSpecies, with one converter per
                // direction, compared through MapKeyComparer and rebuilt on every get.
                Dictionary<MapKey, Converter> map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {
                            new MapKey(typeof (SuccessionInterpretationTreeSpecies),
                                       typeof (Data.Entity.SuccessionInterpretationTreeSpecies)), DomainToEntity
                            },
                        {
                            new MapKey(typeof (Data.Entity.SuccessionInterpretationTreeSpecies),
                                       typeof (SuccessionInterpretationTreeSpecies)), EntityToDomain
                            }
                    };
                return map;
            }
        }

        #endregion

        #region Mapping functions

        public void DomainToEntity(object domain, object entity)
        {
            var toDo = (SuccessionInterpretationTreeSpecies)domain;
            var toDi = (Data.Entity.SuccessionInterpretationTreeSpecies)entity;

            base.DomainToEntity(toDo, toDi);
            toDi.Currency = toDo.Currency;
            toDi.SequenceNumber = toDo.SequenceNumber;
            toDi.Species = toDo.Species;
            // The parent object and SuccessionInterpretationId are both copied, so the reference
            // and its key move together; keep them in step when editing either.
            toDi.SuccessionInterpretation = Mapper.Map<Data.Entity.SuccessionInterpretation>(toDo.SuccessionInterpretation);
            toDi.SuccessionInterpretationId = toDo.SuccessionInterpretationId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var toDi = (Data.Entity.SuccessionInterpretationTreeSpecies)entity;
            var toDo = (SuccessionInterpretationTreeSpecies)domain;

            // Tracking is off for the base call and every assignment below, and it is switched
            // back on only after the last one completes.
            toDo.TrackingOff();
            base.EntityToDomain(toDi, toDo);
            toDo.Currency = toDi.Currency;
            toDo.SequenceNumber = toDi.SequenceNumber;
            toDo.Species = toDi.Species;
            toDo.SuccessionInterpretation = Mapper.Map<SuccessionInterpretation>(toDi.SuccessionInterpretation);
            toDo.SuccessionInterpretationId = toDi.SuccessionInterpretationId;
            toDo.TrackingOn();
        }
        #endregion
    }
}
