/*
 * Converts OcularLayerTreeSpecies between its domain and Entity forms in both directions. Mappings
 * registers each converter under a MapKey built from its source type and target type. Each
 * converter casts its object arguments, calls the inherited EntityMapping overload to copy Id, and
 * then copies the remaining fields. The related OcularLayer goes through Mapper.Map, while
 * OcularLayerId is copied as a plain value, so the reference and its key travel together.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.UnitOfWork;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    // A mapping definition to map between Domain and Entity object graphs.
    class LayerTreeSpeciesMapping : EntityMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A fresh dictionary is built on every get, so a caller's changes to the returned
                // one do not affect later reads.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                    { new MapKey(typeof(OcularLayerTreeSpecies), typeof(Entity.OcularLayerTreeSpecies)),DomainToEntity },
                    { new MapKey(typeof(Entity.OcularLayerTreeSpecies), typeof(OcularLayerTreeSpecies)), EntityToDomain }
                                };

                return mappings;
            }
        }

        // Converts an LayerTreeSpecies Domain instance into an LayerTreeSpecies Entity instance.
        public void DomainToEntity(object domain, object entity)
        {
            // A domain argument of any other type makes this cast throw InvalidCastException.
            var source = (OcularLayerTreeSpecies)domain;
            var target = (Entity.OcularLayerTreeSpecies)entity;

            base.DomainToEntity(source, target);
            target.Sequence = source.Sequence;
            target.OcularLayer = Mapper.Map<Entity.OcularLayer>(source.OcularLayer);
            target.OcularLayerId = source.OcularLayerId;
            target.SpeciesPercent = source.SpeciesPercent;
            target.Species = source.Species;
        }

        // Converts an LayerTreeSpecies Entity instance into an LayerTreeSpecies Domain instance.
        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.OcularLayerTreeSpecies)entity;
            var target = (OcularLayerTreeSpecies)domain;

            // Every property write between TrackingOff and TrackingOn runs with tracking
            // suspended, including the writes made inside the base call.
            target.TrackingOff();
            base.EntityToDomain(source, target);
            target.Sequence = source.Sequence;
            target.OcularLayer = Mapper.Map<OcularLayer>(source.OcularLayer);
            target.OcularLayerId = source.OcularLayerId;
            target.SpeciesPercent = source.SpeciesPercent;
            target.Species = source.Species;
            target.TrackingOn();
        }
    }
}
