/*
 * Converts TreeCoverOrigin between its domain and Entity forms, building on CommentedMapping for
 * the shared identity step. Unlike the other domain mappings here, it converts no related object
 * through Mapper.Map. The link to the succession history travels only as SuccessionHistoryId, and
 * Origin, Regeneration and Year are copied as values. Mappings returns one converter for each
 * direction.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup;
using SYDAFEN.Common.ORM.UnitOfWork;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    // A mapping definition to map between Domain and Entity object graphs.
    class TreeCoverOriginMapping : CommentedMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each get creates a fresh dictionary with the two directional pairs, and keys are
                // compared through MapKeyComparer.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                                    { new MapKey(typeof(TreeCoverOrigin), typeof(Data.Entity.TreeCoverOrigin)), DomainToEntity },
                                    { new MapKey(typeof(Data.Entity.TreeCoverOrigin), typeof(TreeCoverOrigin)), EntityToDomain }
                                };

                return mappings;
            }
        }

        // Converts an TreeCoverOrigin Domain instance into an TreeCoverOrigin Entity instance.
        public void DomainToEntity(object domain, object entity)
        {
            var source = (TreeCoverOrigin)domain;
            var target = (Data.Entity.TreeCoverOrigin)entity;

            // The inherited overload chosen for these argument types copies Id before the fields
            // below are written.
            base.DomainToEntity(source, target);
            target.SuccessionHistoryId = source.SuccessionHistoryId;
            target.Origin = source.Origin;
            target.Regeneration = source.Regeneration;
            target.Year = source.Year;
        }

        // Converts an TreeCoverOrigin Entity instance into an TreeCoverOrigin Domain instance.
        public void EntityToDomain(object entity, object domain)
        {
            var source = (Data.Entity.TreeCoverOrigin)entity;
            var target = (TreeCoverOrigin)domain;

            // Property writes between TrackingOff and TrackingOn run with tracking suspended,
            // including those made in the base call.
            target.TrackingOff();
            base.EntityToDomain(source, target);
            target.SuccessionHistoryId = source.SuccessionHistoryId;
            target.Origin = source.Origin;
            target.Regeneration = source.Regeneration;
            target.Year = source.Year;
            target.TrackingOn();
        }
    }
}
