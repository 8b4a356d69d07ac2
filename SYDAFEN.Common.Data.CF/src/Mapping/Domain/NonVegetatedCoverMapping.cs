/*
 * Converts NonVegetatedCover objects between their domain and entity forms in both directions.
 * Mappings pairs each direction's source and target types with the matching converter. Each
 * converter casts its arguments and lets the base class copy shared members first. It then copies
 * the calibration call reference through Mapper and the remaining values directly.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{internal class NonVegetatedCoverMapping : EntityMapping
{
/// <summary>
/// A new dictionary keyed through MapKeyComparer is built on every get, so each caller receives a
/// fresh instance.
/// </summary>
public override IDictionary<MapKey, Converter> Mappings
{
get{
return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                       {
                           {
                               new MapKey(typeof(Common.Domain.Data.NonVegetatedCover),
                                          typeof(Entity.NonVegetatedCover)),
                               DomainToEntity
                               },
                           {
                               new MapKey(typeof(Entity.NonVegetatedCover),
                                          typeof(Common.Domain.Data.NonVegetatedCover)),
                               EntityToDomain
                               }
                       };
}
}
public void DomainToEntity(object domain, object entity)
        {
            var targetDomain = (Common.Domain.Data.NonVegetatedCover)domain;
            var target = (Entity.NonVegetatedCover)entity;

            base.DomainToEntity(targetDomain, target);

            target.CalibrationCall = Mapper.Map<Entity.CalibrationCall>(targetDomain.CalibrationCall);
            target.CalibrationCallId = targetDomain.CalibrationCallId;
            target.Category = targetDomain.Category;
            target.CoverPercent = targetDomain.CoverPercent;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.NonVegetatedCover)entity;
            var target = (Common.Domain.Data.NonVegetatedCover)domain;

            // Tracking is turned off before any member, including those set by the base copy, is
            // written, and turned back on only after the last assignment.
            target.TrackingOff();
            base.EntityToDomain(source, target);

            target.CalibrationCall = Mapper.Map<Common.Domain.Data.CalibrationCall>(source.CalibrationCall);
            target.CalibrationCallId = source.CalibrationCallId;
            target.Category = source.Category;
            target.CoverPercent = source.CoverPercent;

            target.TrackingOn();
        }
}}
