/*
 * Serializable transfer record for one geographic point: UTM easting, northing and zone plus
 * elevation, with derived latitude and longitude, magnetic declination and map sheet data. Only
 * the GUID, elevation and UTM members lack GroundCallExportExclude.
 */
using System;
using SYDAFEN.BaseStation.DataTransfer.Contract;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class PointLocation
    {
        [GroundCallExportExclude]
        public string BcgsMapsheetNumber { get; set; }

        [GroundCallExportExclude]
        public float? CalcMagneticDeclination { get; set; }

        /// <summary>
        /// Nullable, so a declination value can be present with no calculation date.
        /// </summary>
        [GroundCallExportExclude]
        public DateTime? CalcMagneticDeclinationDate { get; set; }

        [GroundCallExportExclude]
        public string CoordinateSourceCode { get; set; }

        [GroundCallExportExclude]
        public float? DerivedLatitude { get; set; }

        [GroundCallExportExclude]
        public float? DerivedLongitude { get; set; }

        public int? Elevation { get; set; }

        [GroundCallExportExclude]
        public float? MagneticDeclination { get; set; }

        public Guid PointLocationGuid { get; set; }

        [GroundCallExportExclude]
        public string PointLocationTypeCode { get; set; }

        /// <summary>
        /// Each UTM part is nullable on its own, so a point with some coordinates missing can still
        /// be represented.
        /// </summary>
        public float? UtmEasting { get; set; }

        public float? UtmNorthing { get; set; }

        public int? UtmZone { get; set; }
    }
}
