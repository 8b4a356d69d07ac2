/*
 * Forestry field formulas: basal area and trees per hectare from plot tallies, circle areas,
 * slope-to-horizontal distance, tree height from slope readings, prorated ring age and azimuth
 * quadrant labels. The nullable-input methods return null when a required input is missing or
 * there are no plots. The per-hectare helpers divide 10000 by an area, treating it as square
 * metres.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Utility.Numerics
{
    public static class Calculations
    {
        /// <summary>
        /// Converts square centimetres to square metres; TreesPerHa applies it to each tree's
        /// cross-section computed from its diameter.
        /// </summary>
        public const float SQCM_TO_SQM = 0.0001f;
        /// <summary>
        /// 10000 square metres per hectare; SlopePart also uses this value as 100 squared.
        /// </summary>
        public const float SQM_IN_HA = 10000f;
        public const string UNKNOWN_QUADRANT = "?";

        #region External Methods

        [DllImport("SYDAFEN.Mobile.Sindex.dll")]
        public static extern int YearsToBh(string spp, double height, int age, string Location);

        #endregion

        /// <summary>
        /// Variable-radius plots multiply BAF by the number of entries, null ones included, so BAF
        /// 2 with 6 diameters over 3 plots gives 4. Fixed plots sum the unconverted circle areas of
        /// the non-null diameters and divide by plotArea, then by numPlots. Empty diameters, a
        /// missing BAF or plot area, or fixed plots with only nulls give null.
        /// </summary>
        public static float? BasalAreaPerHa(bool isVariableRadius, float? basalAreaFactor, float? plotArea,
                                            IEnumerable<float?> diameters, int numPlots)
        {
            if (numPlots > 0)
            {
                var total = (diameters.Any()
                                 ? (isVariableRadius
                                        ? (basalAreaFactor.HasValue
                                               ? (diameters.Count()*basalAreaFactor)
                                               : null)
                                        : (plotArea.HasValue && diameters.Any(x=> x.HasValue)
                                                ) 
                                            ? (diameters.Where(x => x.HasValue)
                                                        .Sum(diameter => CircleAreaFromDiameter(diameter.Value, 1)) /
                                               plotArea)
                                               : (null))
                                 : null);
                return (total.HasValue) ? (total.Value/numPlots) : null;
            }
            return null;
        }

        /// <summary>
        /// Calculate area of circle from radius in cm^2
        /// </summary>
        /// <param name="plotRadius">Radius of Plot</param>
        /// <returns>Area of plot in cm^2</returns>
        public static float? CircleAreaFromRadius(float? plotRadius)
        {
            return !plotRadius.HasValue ? (float?)null : CircleAreaFromRadius(plotRadius.Value);
        }

        public static float CircleAreaFromRadius(float plotRadius)
        {
            return Convert.ToSingle(Math.PI*plotRadius*plotRadius);
        }

        /// <summary>
        /// Calculate area of circle from diameter in cm^2
        /// </summary>
        /// <param name="diameter">diameter of Plot in cm</param>
        /// <returns>Area of plot in cm^2</returns>
        public static float? CircleAreaFromDiameter(float? diameter, float conversion)
        {
            // diameter/2 stays null for a null diameter, so the null passes through. With
            // conversion SQCM_TO_SQM, a 20 cm diameter gives 314.16 times 0.0001, about 0.0314.
            var value = CircleAreaFromRadius(diameter/2);
            return value.HasValue? (value * conversion) : null;
        }

        public static float CircleAreaFromDiameter(float diameter, float conversion)
        {
            return CircleAreaFromRadius(diameter/2)*conversion;
        }

        /// <summary>
        /// Calculate Plot Multiple from radius
        /// </summary>
        /// <param name="radius"></param>
        /// <returns>Plot multiple, count in plot * multiple = trees per area</returns>
        public static float FixedPlotMultipleFromRadius(float? radius)
        {
            // A null radius gives 0. A radius of 5.64 gives an area of about 99.93 and a multiple
            // of about 100.07.
            return !radius.HasValue? 0 : FixedPlotMultipleFromArea(CircleAreaFromRadius(radius.Value));
        }

        public static float FixedPlotMultipleFromArea(float plotArea)
        {
            // An area of 100 gives 100. A zero area yields positive infinity, since float division
            // does not throw.
            return SQM_IN_HA/plotArea;
        }

        public static float FixedRadiusDensity(int stemCount, float plotMultiple)
        {
            return stemCount*plotMultiple;
        }

        #region Tree Density Calculations

        /// <summary>
        /// Variable-radius plots add, for each non-null diameter in cm, BAF divided by its
        /// cross-section in square metres; BAF 2 and 20 cm add about 63.66. Fixed plots multiply
        /// the count of non-null diameters by 10000/plotArea, so 5 stems on 100 give 500. Either
        /// total is divided by numPlots. Missing inputs, no plots or no non-null diameters give
        /// null.
        /// </summary>
        public static float? TreesPerHa(bool isVariableRadius, float? basalAreaFactor, float? plotArea,
                                 IEnumerable<float?> diameters, int numPlots)
        {
            float? total = null;
            if (numPlots > 0)
            {
                total = (diameters.Any())
                                 ? (isVariableRadius
                                        ? (basalAreaFactor.HasValue && diameters.Any(x => x.HasValue))
                                              ? (float?)diameters.Where(x => x.HasValue)
                                                         .Sum(
                                                             diameter =>
                                                             Convert.ToSingle(basalAreaFactor/((diameter.Value/2)*(diameter.Value/2)*Math.PI*SQCM_TO_SQM)))
                                              : (null)
                                        : ((plotArea.HasValue && diameters.Any(x => x.HasValue))
                                              ? (float?)FixedRadiusDensity(diameters.Count(x => x.HasValue),
                                                                   FixedPlotMultipleFromArea(plotArea.Value))
                                              : (null)))
                                 : null;
                return (total.HasValue) ? (total.Value/numPlots) : null;
            }
            return null;
        }

        #endregion

        #region Tree Height Calculations

        public static float HorizontalDistance(int slope, float slopeDistance)
        {
            var horDist = (slope != 0) ? SlopePart(slope)*slopeDistance : slopeDistance;
            return horDist;
        }

        public static float SlopeDistance(int slope, float horizontalDistance)
        {
            var slopeDist = (slope != 0) ? horizontalDistance/SlopePart(slope) : horizontalDistance;
            return slopeDist;
        }

        private static float SlopePart(int slope)
        {
            // sqrt(1/(1+(slope/100)²)) equals cos(atan(slope/100)), reading slope as rise per 100
            // of run. A slope of 100 gives about 0.7071, so a slope distance of 10 becomes 7.07
            // horizontal.
            return Convert.ToSingle(Math.Sqrt(1d/(1 + (((float) slope*slope)/SQM_IN_HA))));
        }


        /// <summary>
        /// Calculate Tree height from top and bottom slope and distances
        /// </summary>
        /// <param name="topSlope">Slope of top of tree from datum</param>
        /// <param name="botSlope">slope of bottom of tree</param>
        /// <param name="slope">slope of datum</param>
        /// <param name="slopeDist">distance from datum</param>
        /// <param name="heightToDbh">Length to the dbh (breast) height</param>
        public static float TreeHeight(int topSlope, int botSlope, int slope, float slopeDist, float heightToDbh)
        {
            var heightGrown = 0f;
            if (!slopeDist.FloatingPointEqual(0f))
            {
                var horizontalDist = HorizontalDistance(slope, slopeDist);
                // The difference between the readings, divided by 100, is the rise per unit of
                // horizontal distance. For example, top 60, bottom -10, slope 0, distance 20 and
                // heightToDbh 1.3 give 0.7×20+1.3 = 15.3. A zero slope distance returns 0 without
                // adding heightToDbh.
                var gradient = topSlope - botSlope;
                var heightPerLength = gradient/100f;
                heightGrown = heightPerLength*horizontalDist + heightToDbh;
            }
            return heightGrown;
        }

        #endregion

        #region Tree Age Calculations

        /// <summary>
        /// Age from a partial core. The counted rings over proLen set an area per ring, and the
        /// inner circle of radius knownLength is divided by it. E.g. diameter 40, bark 20, proLen
        /// 5, 10 rings: known 13, per ring 15.5 pi, inner 169 pi, age 21. proRingCount must be
        /// above zero.
        /// </summary>
        public static int ProratedTreeAge(
            double boreDiameter, int barkThickness, double proLen, int proRingCount)
        {
            // barkThickness is divided by 10 before it comes off the radius, so a value of 20
            // removes 2.
            var knownLength = boreDiameter/2 - barkThickness/10d - proLen;
            var proRingArea = Math.PI*((knownLength + proLen)*(knownLength + proLen) - knownLength*knownLength)/proRingCount;
            var extraRingCount = knownLength*knownLength*Math.PI/proRingArea;
            // Math.Round rounds midpoints to even by default, so a total of 20.5 becomes 20 and
            // 21.5 becomes 22.
            var age = Math.Round(proRingCount + extraRingCount);
            return (int) age;
        }

        #endregion

        public static string QuadrantLabelFromAzimuth(int? azimuth)
        {
            if (azimuth.HasValue)
            {
                // Any value under 90 is N/E, negatives included. Values of 360 and above fall
                // through to UNKNOWN_QUADRANT, as does null.
                if (azimuth < 90)
                    return "N/E";
                if (azimuth >= 90 && azimuth < 180)
                    return "S/E";
                if (azimuth >= 180 && azimuth < 270)
                    return "S/W";
                if (azimuth >= 270 && azimuth <= 359)
                    return "N/W";
            }
            return UNKNOWN_QUADRANT;
        }

    }
}
