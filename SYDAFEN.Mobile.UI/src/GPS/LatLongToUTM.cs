/*
 * Projects a latitude and longitude in degrees onto the transverse Mercator grid of their 6-degree
 * zone on the WGS84 ellipsoid, using a series expansion. Each ToUTM call overwrites X, Y and Zone,
 * so read them only after it returns.
 */
using System;

namespace SYDAFEN.Mobile.UI.GPS
{
    /// <summary>
    /// Converts a WGS84 latitude/longitude (decimal degrees) to UTM: X is the easting and Y the northing in
    /// metres, Zone the 6-degree zone number. Southern latitudes get the 10,000,000 m false northing.
    /// </summary>
    public class LatLongToUTM
    {
        private const double A = 6378137.0;
        private const double F = 1 / 298.257223563;
        private const double K0 = 0.9996;

        public double X { get; private set; }

        public double Y { get; private set; }

        public int Zone { get; private set; }

        public void ToUTM(float latitude, float longitude)
        {
            // Zones count eastward from 180 degrees west: longitude -123 gives floor(57 / 6) + 1 =
            // 10.
            Zone = (int)Math.Floor((longitude + 180.0) / 6.0) + 1;
            double e2 = F * (2 - F);
            double ep2 = e2 / (1 - e2);
            double lat = latitude * Math.PI / 180.0;
            // Offset from the zone's central meridian, Zone * 6 - 183 degrees, in radians; zone 10
            // centres on -123, so longitude -123 gives dLon 0 and X exactly 500000.
            double dLon = (longitude - (Zone * 6 - 183)) * Math.PI / 180.0;

            double sin = Math.Sin(lat), cos = Math.Cos(lat), tan = Math.Tan(lat);
            double n = A / Math.Sqrt(1 - e2 * sin * sin);
            double t = tan * tan;
            double c = ep2 * cos * cos;
            double a = cos * dLon;
            // Meridian arc length from the equator to lat; at latitude 0 both it and tan are 0, so
            // Y is 0 there.
            double m = A * ((1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256) * lat
                            - (3 * e2 / 8 + 3 * e2 * e2 / 32 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(2 * lat)
                            + (15 * e2 * e2 / 256 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(4 * lat)
                            - (35 * e2 * e2 * e2 / 3072) * Math.Sin(6 * lat));

            X = K0 * n * (a + (1 - t + c) * Math.Pow(a, 3) / 6
                          + (5 - 18 * t + t * t + 72 * c - 58 * ep2) * Math.Pow(a, 5) / 120) + 500000.0;
            Y = K0 * (m + n * tan * (a * a / 2 + (5 - t + 9 * c + 4 * c * c) * Math.Pow(a, 4) / 24
                                     + (61 - 58 * t + t * t + 600 * c - 330 * ep2) * Math.Pow(a, 6) / 720));
            if (latitude < 0)
            {
                Y += 10000000.0;
            }
        }
    }
}
