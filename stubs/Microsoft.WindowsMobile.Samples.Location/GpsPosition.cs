// Stands in for Microsoft.WindowsMobile.Samples.Location's GpsPosition, Satellite and fix enums: one reading
// of the GPS, with the properties the handheld program copies by name into its own position object.
using System;

namespace Microsoft.WindowsMobile.Samples.Location
{
    public enum FixQuality { Unknown = 0, Gps, DGps }

    public enum FixSelection { Unknown = 0, Auto, Manual }

    public enum FixType { Unknown = 0, XyD, XyzD }

    public class Satellite
    {
        public int Id { get; set; }
        public int Azimuth { get; set; }
        public int Elevation { get; set; }
        public int SignalStrength { get; set; }
    }

    public class GpsPosition
    {
        public float EllipsoidAltitude { get; set; }
        public bool EllipsoidAltitudeValid { get; set; }
        /// <summary>
        /// GetSatellitesInSolution and GetSatellitesInView are settable properties in this stub,
        /// where the real class has methods of those names, and every property here is settable,
        /// while the real ones are read from the driver's fix.
        /// </summary>
        public Satellite[] GetSatellitesInSolution { get; set; }
        public Satellite[] GetSatellitesInView { get; set; }
        public float Heading { get; set; }
        public bool HeadingValid { get; set; }
        public float HorizontalDilutionOfPrecision { get; set; }
        public bool HorizontalDilutionOfPrecisionValid { get; set; }
        public double Latitude { get; set; }
        public bool LatitudeValid { get; set; }
        public double Longitude { get; set; }
        public bool LongitudeValid { get; set; }
        public float PositionDilutionOfPrecision { get; set; }
        public bool PositionDilutionOfPrecisionValid { get; set; }
        public int SatelliteCount { get; set; }
        public bool SatelliteCountValid { get; set; }
        public bool SatellitesInSolutionValid { get; set; }
        public int SatellitesInViewCount { get; set; }
        public bool SatellitesInViewCountValid { get; set; }
        public bool SatellitesInViewValid { get; set; }
        public float SeaLevelAltitude { get; set; }
        public bool SeaLevelAltitudeValid { get; set; }
        public float Speed { get; set; }
        public bool SpeedValid { get; set; }
        public DateTime Time { get; set; }
        public bool TimeValid { get; set; }
        public float VerticalDilutionOfPrecision { get; set; }
        public bool VerticalDilutionOfPrecisionValid { get; set; }
    }
}
