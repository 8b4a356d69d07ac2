/*
 * Converts a surface substrate record, with its depth, limit, station, substrate type, transect
 * and plot measurement, between its domain object and its entity. Mappings registers one converter
 * per direction. Each converter runs the inherited base copy first and then the field assignments.
 * Loading writes everything between TrackingOff and TrackingOn.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SurfaceSubstrateMapping : EntityMapping
    {
        #region IEntityMapping Members

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof (SurfaceSubstrate), typeof (Entity.SurfaceSubstrate)), DomainToEntity},
                    {new MapKey(typeof (Entity.SurfaceSubstrate), typeof (SurfaceSubstrate)), EntityToDomain}
                };
            }
        }

        #endregion

        #region Mapping Methods

        public void DomainToEntity(object domain, object entity)
        {
            var source = (SurfaceSubstrate)domain;
            var target = (Entity.SurfaceSubstrate)entity;

            // The base mapping handles the shared fields before the substrate-specific ones.
            base.DomainToEntity(source, target);

            target.Depth = source.Depth;
            target.Limit = source.Limit;
            // The plot measurement is converted as an object through Mapper.Map, and
            // PlotMeasurementId is copied alongside it.
            target.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>(source.PlotMeasurement);
            target.PlotMeasurementId = source.PlotMeasurementId;
            target.StationNumber = source.StationNumber;
            target.SubstrateType = source.SubstrateType;
            target.TransectId = source.TransectId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.SurfaceSubstrate)entity;
            var target = (SurfaceSubstrate)domain;
            // TrackingOff comes before the base copy, so every write from the entity happens with
            // tracking off until TrackingOn.
            target.TrackingOff();
            base.EntityToDomain(source, target);

            target.Depth = source.Depth;
            target.Limit = source.Limit;
            // The load direction asks Mapper.Map for the domain PlotMeasurement type.
            target.PlotMeasurement = Mapper.Map<PlotMeasurement>(source.PlotMeasurement);
            target.PlotMeasurementId = source.PlotMeasurementId;
            target.StationNumber = source.StationNumber;
            target.SubstrateType = source.SubstrateType;
            target.TransectId = source.TransectId;

            target.TrackingOn();
        }
        #endregion

    }
}
