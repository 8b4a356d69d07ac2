using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SYDAFEN.Common.Utility.Numerics
{
    /// <summary>
    /// A collection of common forestry and statistical calculation methods
    /// </summary>
    public static class Calculations
    {
        public const float SQCM_TO_SQM = 0.0001f;

        public const float SQM_IN_HA = 10000f;

        public const string UNKNOWN_QUADRANT = "?";

        [DllImport("SYDAFEN.BaseStation.Sindex.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int YearsToBh(
                        string spp,
                        double height,
                        int age,
                        string Location);

        /// <summary>
        /// Total basal area for a group of stems divided by plots. plotArea is only needed if !isVariableRadius.
        /// </summary>
        public static float? BasalAreaPerHa(
            bool isVariableRadius,
            float? basalAreaFactor,
            float? plotArea,
            IEnumerable<float?> diameters,
            int numPlots)
        {
            if (numPlots <= 0) return default;
            var sum = !diameters.Any() ? default(float?) :
                        !isVariableRadius ? (!plotArea.HasValue || !diameters.Any(diameter => diameter.HasValue) ? default(float?) :
                                             diameters.Where(diameter => diameter.HasValue).Sum(diameter => CircleAreaFromDiameter(diameter.Value, 1f)) / plotArea) :
                        !basalAreaFactor.HasValue ? default(float?) :
                        diameters.Count() * basalAreaFactor;
            return sum / numPlots;
        }

        /// <summary>
        /// Area in square meters for a given radius
        /// </summary>
        public static float? CircleAreaFromRadius(float? plotRadius)
        {
            if (!plotRadius.HasValue)
            {
                return default;
            }
            return CircleAreaFromRadius(plotRadius.Value);
        }

        /// <summary>
        /// Area in square meters for a given radius
        /// </summary>
        public static float CircleAreaFromRadius(float plotRadius)
        {
            return Convert.ToSingle(Math.PI * plotRadius * plotRadius);
        }

        /// <summary>
        /// Area in hectares for a given stem diameter
        /// </summary>
        /// <param name="diameter">Diameter in centimeters</param>
        public static float? CircleAreaFromDiameter(float? diameter, float conversion)
        {
            return CircleAreaFromRadius(diameter / 2f) * conversion;
        }

        /// <summary>
        /// Area in hectares for a given stem diameter
        /// </summary>
        /// <param name="diameter">Diameter in centimeters</param>
        public static float CircleAreaFromDiameter(float diameter, float conversion)
        {
            return CircleAreaFromRadius(diameter / 2f) * conversion;
        }

        public static float FixedPlotMultipleFromRadius(float? radius)
        {
            if (radius == default)
            {
                return 0f;
            }
            return FixedPlotMultipleFromArea(CircleAreaFromRadius(radius.Value));
        }

        public static float FixedPlotMultipleFromArea(float plotArea)
        {
            return SQM_IN_HA / plotArea;
        }

        /// <summary>
        /// Total stem count multiplied by a plot multiple
        /// </summary>
        public static float FixedRadiusDensity(int stemCount, float plotMultiple)
        {
            return (float)(stemCount * plotMultiple);
        }

        /// <summary>
        /// Stem density for a set of stems and plots. plotArea is only needed if !isVariableRadius.
        /// </summary>
        public static float? TreesPerHa(
            bool isVariableRadius,
            float? basalAreaFactor,
            float? plotArea,
            IEnumerable<float?> diameters,
            int numPlots)
        {
            if (numPlots <= 0) return default;
            var sum = !diameters.Any() ? default(float?) :
                        !isVariableRadius ? (!plotArea.HasValue || !diameters.Any(diameter => diameter.HasValue) ? default(float?) :
                                             FixedRadiusDensity(diameters.Count(diameter => diameter.HasValue), FixedPlotMultipleFromArea(plotArea.Value))) :
                        !basalAreaFactor.HasValue || !diameters.Any(diameter => diameter.HasValue) ? default(float?) :
                        diameters.Where(diameter => diameter.HasValue).Sum(diameter =>
                        {
                            var radius = diameter.Value / 2f;
                            return Convert.ToSingle(basalAreaFactor / (radius * radius * Math.PI * 0.0001));
                        });

            return sum / numPlots;
        }

        /// <summary>
        /// Given a slope and distance, the distance on the XY plane
        /// </summary>
        /// <param name="slope">Slope percentage</param>
        /// <param name="slopeDistance">Distance</param>
        /// <returns>Distance</returns>
        public static float HorizontalDistance(int slope, float slopeDistance)
        {
            if (slope == 0)
                return slopeDistance;
            return SlopePart(slope) * slopeDistance;
        }

        /// <summary>
        /// Given a slope and distance on an XY plane, the actual length of the distance
        /// </summary>
        /// <param name="slope">Slope percentage</param>
        /// <param name="horizontalDistance">Distance</param>
        /// <returns>Distance</returns>
        public static float SlopeDistance(int slope, float horizontalDistance)
        {
            if (slope == 0)
                return horizontalDistance;
            return horizontalDistance / SlopePart(slope);
        }

        private static float SlopePart(int slope)
        {
            return Convert.ToSingle(Math.Sqrt(1.0 / (1f + slope * slope / SQM_IN_HA)));
        }

        public static float TreeHeight(int topSlope, int botSlope, int slope, float slopeDist, float heightToDbh)
        {
            var heightMeasure = 0f;
            if (!slopeDist.FloatingPointEqual(0f))
            {
                var horizontalDistance = HorizontalDistance(slope, slopeDist);
                var slopeDelta = ((topSlope - botSlope) / 100f);
                heightMeasure = slopeDelta * horizontalDistance + heightToDbh;
            }
            return heightMeasure;
        }

        public static int ProratedTreeAge(double boreDiameter, int barkThickness, double proLen, int proRingCount)
        {
            var proRad = boreDiameter / 2.0 - barkThickness / 10.0 - proLen;
            var proRingArea = Math.PI * (((proRad + proLen) * (proRad + proLen)) - (proRad * proRad)) / proRingCount;
            var extraRingCount = proRad * proRad * Math.PI / proRingArea;
            return (int)Math.Round(proRingCount + extraRingCount);
        }

        public static string QuadrantLabelFromAzimuth(int? azimuth)
        {
            if (azimuth.HasValue)
            {
                if (azimuth < 90) return "N/E";
                if (azimuth < 180) return "S/E";
                if (azimuth < 270) return "S/W";
                if (azimuth <= 359) return "N/W";
            }
            return UNKNOWN_QUADRANT;
        }
    }
}
