/*
 * Maps one tree species entry of an ocular layer between its domain and Entity types, in both
 * directions, under (source type, target type) keys. Each converter runs the EntityMapping base
 * step first. It then copies the sequence, species, species percent and parent layer id, and
 * converts the parent OcularLayer reference through Mapper.Map. Only EntityToDomain switches
 * tracking off and on around its writes.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class LayerTreeSpeciesMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(OcularLayerTreeSpecies), typeof(Entity.OcularLayerTreeSpecies)), DomainToEntity },
                    { new MapKey(typeof(Entity.OcularLayerTreeSpecies), typeof(OcularLayerTreeSpecies)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var objectDomain = (OcularLayerTreeSpecies)domain;
            var objectEntity = (Entity.OcularLayerTreeSpecies)entity;
            base.DomainToEntity(objectDomain, objectEntity);
            objectEntity.Sequence = objectDomain.Sequence;
            // The parent layer reference goes through Mapper.Map, while OcularLayerId is copied
            // directly from the domain field. The two are set independently of each other.
            objectEntity.OcularLayer = Mapper.Map<Data.Entity.OcularLayer>(objectDomain.OcularLayer, false);
            objectEntity.OcularLayerId = objectDomain.OcularLayerId;
            objectEntity.SpeciesPercent = objectDomain.SpeciesPercent;
            objectEntity.Species = objectDomain.Species;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var objectEntity = (Entity.OcularLayerTreeSpecies)entity;
            var objectDomain = (OcularLayerTreeSpecies)domain;
            // All writes, including those from the base step and the nested OcularLayer map, fall
            // between TrackingOff and TrackingOn. A field added here belongs inside that pair.
            objectDomain.TrackingOff();
            base.EntityToDomain(objectEntity, objectDomain);
            objectDomain.Sequence = objectEntity.Sequence;
            objectDomain.OcularLayer = Mapper.Map<OcularLayer>(objectEntity.OcularLayer, false);
            objectDomain.OcularLayerId = objectEntity.OcularLayerId;
            objectDomain.SpeciesPercent = objectEntity.SpeciesPercent;
            objectDomain.Species = objectEntity.Species;
            objectDomain.TrackingOn();
        }
    }
}
