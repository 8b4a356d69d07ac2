/*
 * Converts TreeDamage between its domain and Entity forms in both directions, on top of the
 * identity copy from EntityMapping. Mappings registers one converter for each direction, keyed by
 * source type and target type. Each converter casts its arguments and runs the base step. It then
 * copies DamageAgent, SequenceNumber and SeverityRatingValue as values, and converts
 * DamageAgentSeverityRating and TreeMeasurement through Mapper.Map with their Id values copied
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.UnitOfWork;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    // A mapping definition to map between Domain and Entity object graphs.
    class TreeDamageMapping : EntityMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on each get, and lookups match keys through
                // MapKeyComparer rather than default key equality.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                                    { new MapKey(typeof(TreeDamage), typeof(Data.Entity.TreeDamage)), DomainToEntity },
                                    { new MapKey(typeof(Data.Entity.TreeDamage), typeof(TreeDamage)), EntityToDomain }
                                };

                return mappings;
            }
        }

        // Converts an TreeDamage Domain instance into an TreeDamage Entity instance.
        public void DomainToEntity(object domain, object entity)
        {
            // A mismatched argument makes these casts throw InvalidCastException before any field
            // is written.
            var source = (TreeDamage)domain;
            var target = (Data.Entity.TreeDamage)entity;

            base.DomainToEntity(source, target);
            target.DamageAgent = source.DamageAgent;
            target.DamageAgentSeverityRating = Mapper.Map<SYDAFEN.Common.Domain.Data.Lookup.Manual.DamageAgentSeverityRating>(source.DamageAgentSeverityRating);
            target.DamageAgentSeverityRatingId = source.DamageAgentSeverityRatingId;
            target.SequenceNumber = source.SequenceNumber;
            target.SeverityRatingValue = source.SeverityRatingValue;
            // The nested TreeMeasurement is converted separately from its key, so the entity
            // carries both the reference and TreeMeasurementId.
            target.TreeMeasurement = Mapper.Map<Data.Entity.TreeMeasurement>(source.TreeMeasurement);
            target.TreeMeasurementId = source.TreeMeasurementId;
        }

        // Converts an TreeDamage Entity instance into an TreeDamage Domain instance.
        public void EntityToDomain(object entity, object domain)
        {
            var source = (Data.Entity.TreeDamage)entity;
            var target = (TreeDamage)domain;

            // Tracking stays off from here through the last field write and is restored by
            // TrackingOn.
            target.TrackingOff();
            base.EntityToDomain(source, target);
            target.DamageAgent = source.DamageAgent;
            target.DamageAgentSeverityRating = Mapper.Map<SYDAFEN.Common.Domain.Data.Lookup.Manual.DamageAgentSeverityRating>(source.DamageAgentSeverityRating);
            target.DamageAgentSeverityRatingId = source.DamageAgentSeverityRatingId;
            target.SequenceNumber = source.SequenceNumber;
            target.SeverityRatingValue = source.SeverityRatingValue;
            // Mapper.Map converts the related measurement entity into its domain form, and then
            // the key is copied.
            target.TreeMeasurement = Mapper.Map<TreeMeasurement>(source.TreeMeasurement);
            target.TreeMeasurementId = source.TreeMeasurementId;
            target.TrackingOn();
        }
    }
}
