/*
 * Translates between a basal area factor's band code, its display text, its numeric value and its
 * two plot radius factors. All of these come from one list of BasalAreaFactorValue rows copied
 * from the lookup cache when the object is built. Text lookups trim their input and pad
 * one-character display text with a leading space before comparing. Each match is found by
 * checking Any and then taking Single. The four text-keyed lookups wrap that in an empty catch, so
 * a duplicate row gives a fallback result rather than an exception.
 */
#region Namespaces

using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;

#endregion Namespaces

namespace SYDAFEN.Common.Domain.LookUp
{
    public class BasalAreaFactorValueLookup : IBasalAreaFactorValueLookup
    {
        #region Data
        /// <summary>
        /// Copied with ToList in the constructor, so later changes to the cache's sequence are not
        /// seen by this instance.
        /// </summary>
        private readonly List<BasalAreaFactorValue> _basalAreaFactorList;
        #endregion

        #region Construction
        public BasalAreaFactorValueLookup(ILookupCache lookupCache)
        {
            _basalAreaFactorList = lookupCache.BasalAreaFactorValues.ToList();
        }
        #endregion

        #region Properties
        public List<string> BafDisplays
        {
            get
            {
                // Built fresh on each get. Rows with no display text are skipped and an empty
                // string is placed first, so index 0 is a blank choice and row order is kept after
                // it.
                List<string> bafDisplays = _basalAreaFactorList.Where(basalAreaFactorValue => basalAreaFactorValue.BafDisplay != null).Select(value => value.BafDisplay).ToList();
                bafDisplays.Insert(0, string.Empty);
                return bafDisplays;
            }
        }

        public List<string> Bands
        {
            get
            {
                // Same shape as BafDisplays: a new list on each get, with null bands dropped and a
                // blank at index 0.
                List<string> bands = _basalAreaFactorList.Where(basalAreaFactorValue => basalAreaFactorValue.Band != null).Select(value => value.Band).ToList();
                bands.Insert(0, string.Empty);
                return bands;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// returns display value from the band
        /// </summary>
        public string BafDisplay(string band)
        {
            string bafDisplay = null;
            // Trim runs outside the try, so a null band throws NullReferenceException instead of
            // returning null. Only the argument is trimmed, so stored bands must match it exactly.
            band = band.Trim();
            try
            {
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.Band == band))
                {
                    // Single throws if two rows share the band, and the empty catch turns that
                    // into a null result.
                    bafDisplay = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.Band == band).BafDisplay;
                }
            }
            catch
            {
            }
            return bafDisplay;
        }

        /// <summary>
        /// returns the float value from the band
        /// </summary>
        public float? BafFromBand(string band)
        {
            float? bafFloat = null;
            band = band.Trim();
            try
            {
                // A band missing from the table leaves the result null.
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.Band == band))
                {
                    // As in BafDisplay, duplicate bands fall into the catch and give null.
                    bafFloat = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.Band == band).BafValue;
                }
            }
            catch
            {
            }
            return bafFloat;
        }

        /// <summary>
        /// returns the float value from the BafDisplay
        /// </summary>
        public float? BafFromDisplay(string bafDisplay)
        {
            float? bafFloat = null;
            bafDisplay = bafDisplay.Trim();
            try
            {
                // Parsed as a number, so text that is not a number throws and yields null before
                // the lookup runs.
                bafFloat = float.Parse(bafDisplay);
                // If the parse succeeds but no row matches, the parsed number is returned
                // unchanged. A one-character entry is padded to match two-character display text,
                // so "5" becomes " 5" while "10" is compared as is.
                if (bafDisplay.Length == 1)
                    bafDisplay = " " + bafDisplay;
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay))
                {
                    // When two rows share the display text, Single throws and the catch leaves the
                    // parsed number rather than null.
                    bafFloat = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay).BafValue;
                }
            }
            catch
            {
            }
            return bafFloat;
        }

        /// <summary>
        /// returns the band value from the BafDisplay
        /// </summary>
        public string Band(string bafDisplay)
        {
            string band = null;
            bafDisplay = bafDisplay.Trim();
            try
            {
                // Unlike BafFromDisplay there is no parse here, so any text is padded and matched;
                // no match gives null.
                if (bafDisplay.Length == 1)
                    bafDisplay = " " + bafDisplay;
                if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay))
                {
                    band = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay).Band;
                }
            }
            catch
            {
            }
            return band;
        }
        /// <summary>
        /// Returns the Band that corresponds to the BAF
        /// </summary>
        public string BandFromBaf(float? baf)
        {
            // SingleOrDefault sits outside any try, so duplicate values throw here. A null baf or
            // no match gives an empty string, not the null the text lookups return. Equals
            // compares exact values, so a computed 10.000001 does not match a row holding 10.
            BasalAreaFactorValue bafValue = baf != null ? _basalAreaFactorList.SingleOrDefault(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(baf)): null;
            return bafValue != null ? bafValue.Band : string.Empty;
        }
        /// <summary>
        /// Returns the BAF Display that corresponds to the BAF
        /// </summary>
        public string DisplayFromBaf(float? baf)
        {
            // Same matching as BandFromBaf, but it returns the display text instead of the band.
            BasalAreaFactorValue bafValue = baf != null ? _basalAreaFactorList.SingleOrDefault(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(baf)) : null;
            return bafValue != null ? bafValue.BafDisplay : string.Empty;
        }

        public string PlotRadiusFactorToCenter(float basalAreaFactor)
        {
            // Returns null, through default(string), when no row has this exact value; duplicate
            // values make Single throw, with no catch here.
            return _basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)) ? 
                _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)).PlotRadiusFactorToCenter : default(string);
        }
        public string PlotRadiusFactorToFace(float basalAreaFactor)
        {
            // Mirrors PlotRadiusFactorToCenter but reads the to-face factor.
            return _basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)) ?
                _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)).PlotRadiusFactorToFace : default(string);
        }
        #endregion
    }
}
