/*
 * Converts ocular layers between the domain model and the stored entity, registering one converter
 * per direction in Mappings, keyed by a pair of types. Each converter casts its arguments, lets
 * the base mapping copy shared fields first, then copies scalar fields directly. The calibration
 * call and tree species go through Mapper, so nested objects use their own registrations. The read
 * direction wraps its copy in TrackingOff and TrackingOn.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    /// <summary>
    /// Maps ocular layers; the commented base class also handles the comment field.
    /// </summary>
    class LayerMapping : CommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every get, and MapKeyComparer decides when two keys
                // match.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(OcularLayer), typeof(Entity.OcularLayer)), DomainToEntity },
                    { new MapKey(typeof(Entity.OcularLayer), typeof(OcularLayer)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var objectDomain = (OcularLayer)domain;
            var objectEntity = (Entity.OcularLayer)entity;
            // The base copy runs first, so a field that it also sets ends with the value assigned
            // below.
            base.DomainToEntity(objectDomain, objectEntity);
            // Maps the parent call and the tree species collection through Mapper so each uses its
            // own registration.
            objectEntity.CalibrationCall = Mapper.Map<Data.Entity.CalibrationCall>(objectDomain.CalibrationCall, false);
            // The id is copied next to the mapped navigation reference so the two stay in step.
            objectEntity.CalibrationCallId = objectDomain.CalibrationCallId;
            objectEntity.Code = objectDomain.Code;
            objectEntity.Comments = objectDomain.Comments;
            objectEntity.Density = objectDomain.Density;
            objectEntity.TreeSpecies = Mapper.Map<ICollection<Entity.OcularLayerTreeSpecies>>(objectDomain.TreeSpecies, false);
        }

        /// <summary>
        /// Tracking stays off during the copy so that loading is not marked as a change.
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var objectEntity = (Entity.OcularLayer)entity;
            var objectDomain = (OcularLayer)domain;
            // This must come before the base copy so that the base's assignments are not tracked
            // either.
            objectDomain.TrackingOff();
            base.EntityToDomain(objectEntity, objectDomain);
            objectDomain.CalibrationCall = Mapper.Map<CalibrationCall>(objectEntity.CalibrationCall, false);
            objectDomain.CalibrationCallId = objectEntity.CalibrationCallId;
            objectDomain.Code = objectEntity.Code;
            objectDomain.Comments = objectEntity.Comments;
            objectDomain.Density = objectEntity.Density;
            // The element type and the collection type both change here, from the entity's
            // ICollection to an IIdSelfTrackingCollection.
            objectDomain.TreeSpecies = Mapper.Map<IIdSelfTrackingCollection<OcularLayerTreeSpecies>>(objectEntity.TreeSpecies, false);
            // If any step above throws, this line is skipped and tracking stays off.
            objectDomain.TrackingOn();
        }
    }
}
