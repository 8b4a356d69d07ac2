/*
 * Holds the azimuth and distance offsets that tie a Location to a SiteNavigation record: one pair
 * named PinToIpc, one pair named Gps, and an optional processed GPS file name. The class attribute
 * declares LocationId and SiteNavigationId together as unique. Map fills the scalars from a row in
 * Field ordinal order after the base columns. The static proxy methods get or set any property by
 * name, including the Location and SiteNavigation objects.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity {
    [Entity]
    [Unique("LocationId", "SiteNavigationId")]
    internal class IntegratedPlotCenter : EntityData {
        [Field(Ordinal = 5)]
        public int? GpsAzimuthOffset { get; set; }

        [Field(Ordinal = 6)]
        public float? GpsDistanceOffset { get; set; }

        [Field(Ordinal = 7)]
        public string GpsProcessedFilename { get; set; }

        [Reference]
        public Location Location { get; set; }
        [Field(Ordinal = 2)]
        public Guid LocationId { get; set; }

        [Field(Ordinal = 3)]
        public int? PinToIpcAzimuthOffset { get; set; }

        [Field(Ordinal = 4)]
        public float? PinToIpcDistanceOffset { get; set; }
        [Reference]
        public SiteNavigation SiteNavigation { get; set; }
        [Field(Ordinal = 1)]
        public Guid SiteNavigationId { get; set; }

        /// <summary>
        /// Reads seven columns in ordinal order: SiteNavigationId, LocationId, the PinToIpc azimuth
        /// and distance, the Gps azimuth and distance, then GpsProcessedFilename. The two ids are
        /// cast directly and must hold values; the rest pass through DbNullable. Unboxing needs the
        /// exact boxed type, so a distance column delivered as a boxed double would throw on the
        /// float? cast. If base.Map returns 1, this returns 8.
        /// </summary>
        public override int Map(params object[] results) {
            int index = base.Map(results);
            SiteNavigationId = (Guid)results[index++];
            LocationId = (Guid)results[index++];
            PinToIpcAzimuthOffset = (int?)results[index++].DbNullable();
            PinToIpcDistanceOffset = (float?)results[index++].DbNullable();
            GpsAzimuthOffset = (int?)results[index++].DbNullable();
            GpsDistanceOffset = (float?)results[index++].DbNullable();
            GpsProcessedFilename = (string)results[index++].DbNullable();
            return index;
        }

        /// <summary>
        /// Returns the named value, or null. An offset that is itself null also comes back as null,
        /// so the result alone cannot tell it apart from a null obj or an unknown name.
        /// </summary>
        static object ORM_GetProxy(object obj, string name) {
            object result = null;
            if (obj != null) {
                var entity = (IntegratedPlotCenter)obj;
                switch (name) {
                    case "Id": result = entity.Id; return result;
                    case "GpsAzimuthOffset": result = entity.GpsAzimuthOffset; return result;
                    case "GpsDistanceOffset": result = entity.GpsDistanceOffset; return result;
                    case "GpsProcessedFilename": result = entity.GpsProcessedFilename; return result;
                    case "Location": result = entity.Location; return result;
                    case "LocationId": result = entity.LocationId; return result;
                    case "PinToIpcAzimuthOffset": result = entity.PinToIpcAzimuthOffset; return result;
                    case "PinToIpcDistanceOffset": result = entity.PinToIpcDistanceOffset; return result;
                    case "SiteNavigation": result = entity.SiteNavigation; return result;
                    case "SiteNavigationId": result = entity.SiteNavigationId; return result;
                    default: ProxyData.GetProxyOutOfRange(name, entity); return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds or updates the entity from name/value pairs. The int? and float? casts accept
        /// null or a boxed value of exactly that type; a boxed int given for a distance would throw
        /// InvalidCastException. A null for Id, LocationId or SiteNavigationId throws
        /// NullReferenceException, because those are non-nullable Guids.
        /// </summary>
        static IntegratedPlotCenter ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues) {
            var entity = obj == null ? new IntegratedPlotCenter() : (IntegratedPlotCenter)obj;
            nameValues.ForEach(nameValue => {
                switch (nameValue.Name) {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "GpsAzimuthOffset": entity.GpsAzimuthOffset = (int?)nameValue.Value; break;
                    case "GpsDistanceOffset": entity.GpsDistanceOffset = (float?)nameValue.Value; break;
                    case "GpsProcessedFilename": entity.GpsProcessedFilename = (string)nameValue.Value; break;
                    case "Location": entity.Location = (Location)nameValue.Value; break;
                    case "LocationId": entity.LocationId = (Guid)nameValue.Value; break;
                    case "PinToIpcAzimuthOffset": entity.PinToIpcAzimuthOffset = (int?)nameValue.Value; break;
                    case "PinToIpcDistanceOffset": entity.PinToIpcDistanceOffset = (float?)nameValue.Value; break;
                    case "SiteNavigation": entity.SiteNavigation = (SiteNavigation)nameValue.Value; break;
                    case "SiteNavigationId": entity.SiteNavigationId = (Guid)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });
            return entity;
        }
    }
}
