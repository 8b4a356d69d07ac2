/*
 * Converts ReferenceFeature between its domain and Entity forms in both directions, using the
 * EntityMapping overloads for the identity. Mappings keys each converter by its pair of source
 * type and target type. Two related objects, ReferencePoint and TiePoint, are converted through
 * Mapper.Map, and each is followed by its matching Id value. Type, ReferenceTagNumber,
 * ReferenceTreeDiameter and TreeSpecies are plain assignments. The entity-to-domain path suspends
 * tracking around all of its writes.
 */
using System;
using System.Collections.Generic;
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
    class ReferenceFeatureMapping : EntityMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every get. Its two keys differ only in the order of
                // the two types, and that order is what tells a lookup which direction to run.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                                    { new MapKey(typeof(ReferenceFeature), typeof(Data.Entity.ReferenceFeature)), DomainToEntity },
                                    { new MapKey(typeof(Data.Entity.ReferenceFeature), typeof(ReferenceFeature)), EntityToDomain }
                                };

                return mappings;
            }
        }

        // Converts an ReferenceFeature Domain instance into an ReferenceFeature Entity instance.
        public void DomainToEntity(object domain, object entity)
        {
            // Both casts throw InvalidCastException if the arguments are objects of other types.
            var source = (ReferenceFeature)domain;
            var target = (Data.Entity.ReferenceFeature)entity;

            base.DomainToEntity(source, target);
            target.Type = source.Type;
            target.ReferencePoint = Mapper.Map<Data.Entity.ReferencePoint>(source.ReferencePoint);
            target.ReferencePointId = source.ReferencePointId;
            target.ReferenceTagNumber = source.ReferenceTagNumber;
            target.ReferenceTreeDiameter = source.ReferenceTreeDiameter;
            target.TiePoint = Mapper.Map<Data.Entity.TiePoint>(source.TiePoint);
            target.TiePointId = source.TiePointId;
            target.TreeSpecies = source.TreeSpecies;
        }

        // Converts an ReferenceFeature Entity instance into an ReferenceFeature Domain instance.
        public void EntityToDomain(object entity, object domain)
        {
            var source = (Data.Entity.ReferenceFeature)entity;
            var target = (ReferenceFeature)domain;

            // TrackingOn at the end restores tracking after the base call and after every field
            // write.
            target.TrackingOff();
            base.EntityToDomain(source, target);
            target.Type = source.Type;
            target.ReferencePoint = Mapper.Map<ReferencePoint>(source.ReferencePoint);
            target.ReferencePointId = source.ReferencePointId;
            target.ReferenceTagNumber = source.ReferenceTagNumber;
            target.ReferenceTreeDiameter = source.ReferenceTreeDiameter;
            target.TiePoint = Mapper.Map<TiePoint>(source.TiePoint);
            target.TiePointId = source.TiePointId;
            target.TreeSpecies = source.TreeSpecies;
            target.TrackingOn();
        }
    }
}
