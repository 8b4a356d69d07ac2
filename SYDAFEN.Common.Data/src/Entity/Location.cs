/*
 * Stores a geographic point with optional latitude, longitude, elevation, UTM coordinates,
 * mapsheet number and magnetic declination values, plus the optional GpsFile it came from. Map
 * reads the numbered Field columns in ordinal order and then the unnumbered ones in alphabetical
 * order. Adding or renaming a field therefore changes which column each later property receives.
 * The constructor sets five child collections to empty lists, and ORM_GetProxy and ORM_SetProxy
 * handle every property by name, including those collections, which Map never fills.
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
    internal class Location : EntityData {

        /// <summary>
        /// All five collections start empty, so children can be added at once to a Location made
        /// with new, or made by ORM_SetProxy from a null obj.
        /// </summary>
        public Location() {
            IntegratedPlotCenters = new List<IntegratedPlotCenter>();
            Sites = new List<Site>();
            PlotMeasurements = new List<PlotMeasurement>();
            SiteNavigations = new List<SiteNavigation>();
            TiePoints = new List<TiePoint>();
        }
        /// <summary>
        /// Has no Ordinal. Map reads this and the other unnumbered fields after UtmZone, in
        /// alphabetical order by name.
        /// </summary>
        [Field(Length = 8)]
        public string BcgsMapsheetNumber { get; set; }

        [Field]
        public float? CalculatedMagneticDeclination { get; set; }

        [Field]
        public DateTime? CalculatedMagneticDeclinationDate { get; set; }

        [Field(Length = 10)]
        public string CoordinateSource { get; set; }

        [Field(Ordinal = 3)]
        public int? Elevation { get; set; }

        /// <summary>
        /// Reference to the GpsFile, if the Location was created via GPS
        /// </summary>
        [Reference]
        public GpsFile GpsFile { get; set; }
        /// <summary>
        /// Read first by Map, as ordinal 1, through DbNullable, while the GpsFile object itself is
        /// only set by ORM_SetProxy or direct assignment.
        /// </summary>
        [Field(Ordinal = 1)]
        public Guid? GpsFileId { get; set; }

        [Reference]
        public ICollection<IntegratedPlotCenter> IntegratedPlotCenters { get; set; }
        [Field(Ordinal = 4)]
        public float? Latitude { get; set; }

        [Field(Ordinal = 5)]
        public float? Longitude { get; set; }

        [Field]
        public float? MagneticDeclination { get; set; }

        /// <summary>
        /// Has no [Reference] attribute, but the constructor still initialises it and both proxy
        /// methods handle it like the other collections.
        /// </summary>
        public ICollection<PlotMeasurement> PlotMeasurements { get; set; }

        [Reference]
        public ICollection<SiteNavigation> SiteNavigations { get; set; }

        [Reference]
        public ICollection<Site> Sites { get; set; }

        [Reference]
        public ICollection<TiePoint> TiePoints { get; set; }
        [Field(Ordinal = 2, Length = 10)]
        public string Type { get; set; }

        [Field]
        public float? UtmEasting { get; set; }

        [Field]
        public float? UtmNorthing { get; set; }

        [Field(Ordinal = 6)]
        public int? UtmZone { get; set; }

        /// <summary>
        /// Reads thirteen columns after the base ones: GpsFileId, Type, Elevation, Latitude,
        /// Longitude and UtmZone by ordinal, then BcgsMapsheetNumber through UtmNorthing
        /// alphabetically. Every column passes through DbNullable, and the casts need the exact
        /// boxed type, such as float for the coordinates. It returns the index after UtmNorthing,
        /// so a base index of 1 gives 14.
        /// </summary>
        public override int Map(params object[] results) {
            int index = base.Map(results);
            GpsFileId = (Guid?)results[index++].DbNullable();
            Type = (string)results[index++].DbNullable();
            Elevation = (int?)results[index++].DbNullable();
            Latitude = (float?)results[index++].DbNullable();
            Longitude = (float?)results[index++].DbNullable();
            UtmZone = (int?)results[index++].DbNullable();
            BcgsMapsheetNumber = (string)results[index++].DbNullable();
            // CalculatedMagneticDeclination, its date and MagneticDeclination each come from their
            // own column. Map does not derive any one of them from the others.
            CalculatedMagneticDeclination = (float?)results[index++].DbNullable();
            CalculatedMagneticDeclinationDate = (DateTime?)results[index++].DbNullable();
            CoordinateSource = (string)results[index++].DbNullable();
            MagneticDeclination = (float?)results[index++].DbNullable();
            UtmEasting = (float?)results[index++].DbNullable();
            UtmNorthing = (float?)results[index++].DbNullable();
            return index;
        }

        /// <summary>
        /// Returns the named property or null. It recognises twenty names: Id plus the nineteen
        /// declared properties. Collections are returned as the entity's own list references, so
        /// changes made through the result show up on the entity.
        /// </summary>
        static object ORM_GetProxy(object obj, string name) {
            object result = null;
            if (obj != null) {
                var entity = (Location)obj;
                switch (name) {
                    case "Id": result = entity.Id; return result;
                    case "BcgsMapsheetNumber": result = entity.BcgsMapsheetNumber; return result;
                    case "CalculatedMagneticDeclination": result = entity.CalculatedMagneticDeclination; return result;
                    case "CalculatedMagneticDeclinationDate": result = entity.CalculatedMagneticDeclinationDate; return result;
                    case "CoordinateSource": result = entity.CoordinateSource; return result;
                    case "Elevation": result = entity.Elevation; return result;
                    case "GpsFile": result = entity.GpsFile; return result;
                    case "GpsFileId": result = entity.GpsFileId; return result;
                    case "IntegratedPlotCenters": result = entity.IntegratedPlotCenters; return result;
                    case "Latitude": result = entity.Latitude; return result;
                    case "Longitude": result = entity.Longitude; return result;
                    case "MagneticDeclination": result = entity.MagneticDeclination; return result;
                    case "PlotMeasurements": result = entity.PlotMeasurements; return result;
                    case "Sites": result = entity.Sites; return result;
                    case "SiteNavigations": result = entity.SiteNavigations; return result;
                    case "TiePoints": result = entity.TiePoints; return result;
                    case "Type": result = entity.Type; return result;
                    case "UtmEasting": result = entity.UtmEasting; return result;
                    case "UtmNorthing": result = entity.UtmNorthing; return result;
                    case "UtmZone": result = entity.UtmZone; return result;
                    default: ProxyData.GetProxyOutOfRange(name, entity); return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Applies name/value pairs to obj or to a new Location. Every name except Id accepts null,
        /// since the other scalars and ids are nullable types or references; a null Id throws on
        /// the Guid unbox. Assigning a collection replaces the list rather than merging into it.
        /// </summary>
        static Location ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues) {
            var entity = obj == null ? new Location() : (Location)obj;
            nameValues.ForEach(nameValue => {
                switch (nameValue.Name) {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "BcgsMapsheetNumber": entity.BcgsMapsheetNumber = (string)nameValue.Value; break;
                    case "CalculatedMagneticDeclination": entity.CalculatedMagneticDeclination = (float?)nameValue.Value; break;
                    case "CalculatedMagneticDeclinationDate": entity.CalculatedMagneticDeclinationDate = (DateTime?)nameValue.Value; break;
                    case "CoordinateSource": entity.CoordinateSource = (string)nameValue.Value; break;
                    case "Elevation": entity.Elevation = (int?)nameValue.Value; break;
                    case "GpsFile": entity.GpsFile = (GpsFile)nameValue.Value; break;
                    case "GpsFileId": entity.GpsFileId = (Guid?)nameValue.Value; break;
                    case "IntegratedPlotCenters": entity.IntegratedPlotCenters = (ICollection<IntegratedPlotCenter>)nameValue.Value; break;
                    case "Latitude": entity.Latitude = (float?)nameValue.Value; break;
                    case "Longitude": entity.Longitude = (float?)nameValue.Value; break;
                    case "MagneticDeclination": entity.MagneticDeclination = (float?)nameValue.Value; break;
                    case "PlotMeasurements": entity.PlotMeasurements = (ICollection<PlotMeasurement>)nameValue.Value; break;
                    case "Sites": entity.Sites = (ICollection<Site>)nameValue.Value; break;
                    case "SiteNavigations": entity.SiteNavigations = (ICollection<SiteNavigation>)nameValue.Value; break;
                    case "TiePoints": entity.TiePoints = (ICollection<TiePoint>)nameValue.Value; break;
                    case "Type": entity.Type = (string)nameValue.Value; break;
                    case "UtmEasting": entity.UtmEasting = (float?)nameValue.Value; break;
                    case "UtmNorthing": entity.UtmNorthing = (float?)nameValue.Value; break;
                    case "UtmZone": entity.UtmZone = (int?)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });
            return entity;
        }
    }
}
