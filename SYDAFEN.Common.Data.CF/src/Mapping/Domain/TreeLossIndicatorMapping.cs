/*
 * Converts TreeLossIndicator between its domain and Entity forms in both directions, using
 * EntityMapping for the identity. Mappings keys each converter by its pair of source type and
 * target type. Both converters copy the same fields in the same order. Form, Frequency, the
 * LocationFrom and LocationTo range, the scar and stem values, Code and TreeLossIndicatorLocation
 * are assigned directly. Only the related TreeMeasurement goes through Mapper.Map, with
 * TreeMeasurementId copied next to it.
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
    class TreeLossIndicatorMapping : EntityMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // This dictionary is rebuilt on every get, so each read returns a separate
                // dictionary holding the two directional pairs.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                                    { new MapKey(typeof(TreeLossIndicator), typeof(Data.Entity.TreeLossIndicator)), DomainToEntity },
                                    { new MapKey(typeof(Data.Entity.TreeLossIndicator), typeof(TreeLossIndicator)), EntityToDomain }
                                };

                return mappings;
            }
        }

        // Converts an TreeLossIndicator Domain instance into an TreeLossIndicator Entity instance.
        public void DomainToEntity(object domain, object entity)
        {
            // The cast throws InvalidCastException if the arguments are of other types, so the
            // pair registered in Mappings must match the objects actually passed.
            var source = (TreeLossIndicator)domain;
            var target = (Data.Entity.TreeLossIndicator)entity;

            base.DomainToEntity(source, target);
            target.Form = source.Form;
            target.FormSeverityImpact = source.FormSeverityImpact;
            target.Frequency = source.Frequency;
            target.IndicatorWidth = source.IndicatorWidth;
            // LocationFrom and LocationTo are copied as they stand, and no ordering between them
            // is checked here.
            target.LocationFrom = source.LocationFrom;
            target.LocationTo = source.LocationTo;
            target.Scar = source.Scar;
            target.StemsBelowDbh = source.StemsBelowDbh;
            target.StemScar = source.StemScar;
            target.StemScarSeverity = source.StemScarSeverity;
            target.Code = source.Code;
            target.TreeLossIndicatorLocation = source.TreeLossIndicatorLocation;
            // Converting the parent measurement through Mapper.Map sets the navigation reference,
            // while TreeMeasurementId carries the key.
            target.TreeMeasurement = Mapper.Map<Data.Entity.TreeMeasurement>(source.TreeMeasurement);
            target.TreeMeasurementId = source.TreeMeasurementId;
        }

        // Converts an TreeLossIndicator Entity instance into an TreeLossIndicator Domain instance.
        public void EntityToDomain(object entity, object domain)
        {
            var source = (Data.Entity.TreeLossIndicator)entity;
            var target = (TreeLossIndicator)domain;

            // All writes, from the base call through the last field, run with tracking suspended
            // until TrackingOn.
            target.TrackingOff();
            base.EntityToDomain(source, target);
            target.Form = source.Form;
            target.FormSeverityImpact = source.FormSeverityImpact;
            target.Frequency = source.Frequency;
            target.IndicatorWidth = source.IndicatorWidth;
            target.LocationFrom = source.LocationFrom;
            target.LocationTo = source.LocationTo;
            target.Scar = source.Scar;
            target.StemsBelowDbh = source.StemsBelowDbh;
            target.StemScar = source.StemScar;
            target.StemScarSeverity = source.StemScarSeverity;
            target.Code = source.Code;
            target.TreeLossIndicatorLocation = source.TreeLossIndicatorLocation;
            // The measurement entity is mapped into its domain type through the same Mapper that
            // the reverse direction uses.
            target.TreeMeasurement = Mapper.Map<TreeMeasurement>(source.TreeMeasurement);
            target.TreeMeasurementId = source.TreeMeasurementId;
            target.TrackingOn();
        }
    }
}
