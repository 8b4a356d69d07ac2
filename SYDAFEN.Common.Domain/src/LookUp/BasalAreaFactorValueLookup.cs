/*
 * Answers basal area factor conversions against the standard table, which is copied once from
 * ILookupCache.BasalAreaFactorValues into a list at construction. Bands, display strings and
 * factor values are mapped onto each other and onto two plot radius factors by linear search. The
 * string lookups return null when no row matches or when several do. The factor-keyed lookups use
 * exact float equality and let duplicates throw. Display inputs are trimmed, and a one-character
 * display gets a leading space before it is compared.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;

namespace SYDAFEN.Common.Domain.LookUp
{
    public class BasalAreaFactorValueLookup : IBasalAreaFactorValueLookup
    {
        /// <summary>
        /// ToList takes a snapshot, so later changes to the cache are not reflected here.
        /// </summary>
        private readonly List<BasalAreaFactorValue> _basalAreaFactorList;

        public BasalAreaFactorValueLookup(ILookupCache lookupCache)
        {
            _basalAreaFactorList = lookupCache.BasalAreaFactorValues.ToList();
        }

        /// <summary>
        /// The first element is always an empty string, followed by each non-null band in table
        /// order, so the count is the number of non-null rows plus one.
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
        /// Built the same way as Bands over the display strings. Stored displays are returned as
        /// stored, without the trimming or padding that the display lookups apply to their input.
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
        /// A null band throws at Trim, outside the try. A band shared by two rows is caught and
        /// gives null.
        /// </summary>
        public string BafDisplay(string band)
        {
            string result = null;

            band = band.Trim();

            try
            {
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.Band == band))
                {
                    result = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.Band == band).
                        BafDisplay;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// The band is matched the same way as in BafDisplay, but the row's BafValue is returned.
        /// Surrounding whitespace is ignored, so " A " finds band "A".
        /// </summary>
        public float? BafFromBand(string band)
        {
            float? result = null;
            band = band.Trim();

            try
            {
                // A band missing from the table leaves the result null.
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.Band == band))
                {
                    result =
                        _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.Band == band).BafValue;
                }
            }
            catch
            {
            }

            return result;
        }

        public float? BafFromDisplay(string bafDisplay)
        {
            float? result = null;

            // A null display throws here, before the try.
            bafDisplay = bafDisplay.Trim();

            try
            {
                // The display is parsed as a float so a display like "2.5" is accepted.
                result = float.Parse(bafDisplay);

                // The padding comes after the parse, so the number is read from the trimmed text.
                // For example, " 5 " parses to 5 and is then matched as " 5". A longer display
                // such as "10" or "2.5" is matched unpadded. With no match, or with two matches,
                // the parsed number is returned.
                if (bafDisplay.Length == 1)
                {
                    bafDisplay = " " + bafDisplay;
                }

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

        public string Band(string bafDisplay)
        {
            string result = null;

            // Trim and padding follow BafFromDisplay, so "5" and " 5" find the same row. A null
            // display throws at Trim, which sits before the try.
            bafDisplay = bafDisplay.Trim();

            try
            {
                if (bafDisplay.Length == 1)
                {
                    bafDisplay = " " + bafDisplay;
                }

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
        /// Returns an empty string for a null baf or when no row matches. Two rows with an equal
        /// BafValue make SingleOrDefault throw, because this call is not inside a try.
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
        /// Returns null when no row's BafValue exactly equals the factor, so a computed 2.49f will
        /// not find a stored 2.5. Two matching rows make Single throw.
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

        /// <summary>
        /// Uses the same matching and failure rules as PlotRadiusFactorToCenter, but returns the
        /// face factor.
        /// </summary>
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
