/*
 * Answers basal area factor conversions against the ground-call table, which is copied once into a
 * list from ILookupCache.BasalAreaFactorValuesGroundCall at construction. Each row links a band, a
 * display string and a factor value to two plot radius factors, and every method finds rows by
 * linear search. The string-keyed lookups return null when no row matches or when several do,
 * because the empty catch swallows the exception from Single. The factor-keyed lookups use exact
 * float equality and let a duplicate match throw. Display inputs are compared exactly as given,
 * with no trimming or padding.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;

namespace SYDAFEN.Common.Domain.LookUp
{
    public class BasalAreaFactorValueGroundCallLookup : IBasalAreaFactorValueLookup
    {
        /// <summary>
        /// ToList takes a snapshot at construction, so later changes to the cache's sequence do not
        /// show up here.
        /// </summary>
        private readonly List<BasalAreaFactorValue> _basalAreaFactorList;

        public BasalAreaFactorValueGroundCallLookup(ILookupCache lookupCache)
        {
            _basalAreaFactorList = lookupCache.BasalAreaFactorValuesGroundCall.ToList();
        }

        /// <summary>
        /// Rows with a null band are skipped and an empty string is put first. For example, rows
        /// with bands "A", null and "B" give "", "A", "B". Each read builds a new list.
        /// </summary>
        public List<string> Bands
        {
            get
            {
                var result =
                    _basalAreaFactorList.Where(basalAreaFactorValue => basalAreaFactorValue.Band != null)
                        .Select(value => value.Band)
                        .ToList();

                result.Insert(0, string.Empty);

                return result;
            }
        }

        /// <summary>
        /// Built the same way as Bands: null displays are dropped and an empty string comes first.
        /// </summary>
        public List<string> BafDisplays
        {
            get
            {
                var result =
                    _basalAreaFactorList.Where(basalAreaFactorValue => basalAreaFactorValue.BafDisplay != null)
                        .Select(value => value.BafDisplay)
                        .ToList();

                result.Insert(0, string.Empty);

                return result;
            }
        }

        /// <summary>
        /// Trim runs before the try, so a null band throws instead of returning null. When two rows
        /// share the band, Single throws, and the empty catch turns that into a null result.
        /// </summary>
        public string BafDisplay(string band)
        {
            string result = null;

            band = band.Trim();

            try
            {
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.Band == band))
                {
                    result = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.Band == band).BafDisplay;
                }
            }
            catch
            {
            }

            return result;
        }

        public float? BafFromBand(string band)
        {
            float? result = null;

            band = band.Trim();

            try
            {
                // A band missing from the table leaves the result null.
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.Band == band))
                {
                    result = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.Band == band).BafValue;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// The parsed number is the fallback. For example, "7.5" with no matching row returns 7.5,
        /// and text that does not parse returns null. A matching row replaces the parsed number
        /// with its BafValue. If two rows match, Single throws after the parse, so the parsed
        /// number is returned. float.Parse uses the current culture.
        /// </summary>
        public float? BafFromDisplay(string bafDisplay)
        {
            float? result = null;

            try
            {
                // As in the standard table this parses as a float, so decimal displays work. A
                // null display is caught and gives null, where the standard table would throw.
                result = float.Parse(bafDisplay);

                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay))
                {
                    result =
                        _basalAreaFactorList.Single(
                            basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay).BafValue;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// The display is matched exactly, so " 5" and "5" are different keys here. Two matching
        /// rows give null.
        /// </summary>
        public string Band(string bafDisplay)
        {
            string result = null;

            try
            {
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay))
                {
                    result =
                        _basalAreaFactorList.Single(
                            basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay).Band;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// A null baf or no matching row gives an empty string, not null. A matched row whose band
        /// is null gives null. This call is outside any try, so two rows with an equal BafValue
        /// make SingleOrDefault throw.
        /// </summary>
        public string BandFromBaf(float? baf)
        {
            var basalAreaFactorValue = baf != null
                ? _basalAreaFactorList.SingleOrDefault(basalAreaFactorValue1 => basalAreaFactorValue1.BafValue.Equals(baf))
                : null;

            return basalAreaFactorValue == null ? string.Empty : basalAreaFactorValue.Band;
        }

        public string DisplayFromBaf(float? baf)
        {
            var basalAreaFactorValue = baf != null
                ? _basalAreaFactorList.SingleOrDefault(basalAreaFactorValue1 => basalAreaFactorValue1.BafValue.Equals(baf))
                : null;

            return basalAreaFactorValue == null ? string.Empty : basalAreaFactorValue.BafDisplay;
        }

        /// <summary>
        /// Only a row whose BafValue is exactly equal to the factor matches, so 2.49f does not find
        /// a stored 2.5. No match returns null, and two matches make Single throw.
        /// </summary>
        public string PlotRadiusFactorToCenter(float basalAreaFactor)
        {
            if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)))
                return
                    _basalAreaFactorList.Single(
                        basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)).
                        PlotRadiusFactorToCenter;
            return null;
        }

        public string PlotRadiusFactorToFace(float basalAreaFactor)
        {
            if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)))
                return
                    _basalAreaFactorList.Single(
                        basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)).
                        PlotRadiusFactorToFace;
            return null;
        }
    }
}
