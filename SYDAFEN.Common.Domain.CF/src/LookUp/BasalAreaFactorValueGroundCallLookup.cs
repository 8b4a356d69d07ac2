/*
 * Converts between bands, display strings, basal area factor values and plot radius factors, using
 * one in-memory table taken from the lookup cache when the instance is built. Every lookup matches
 * exactly, with no tolerance on floats. The string-keyed methods swallow errors and return null.
 * The Baf-keyed methods return an empty string or null, and let duplicate matches throw.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.LookUp;

namespace SYDAFEN.Common.Domain.LookUp
{
	public class BasalAreaFactorValueGroundCallLookup : IBasalAreaFactorValueLookup
	{
		private readonly List<BasalAreaFactorValue> _basalAreaFactorList;

		public BasalAreaFactorValueGroundCallLookup(ILookupCache lookupCache)
		{
			// ToList builds a new list once, so later changes to the cache's sequence are not seen
			// by this instance.
			_basalAreaFactorList = lookupCache.BasalAreaFactorValuesGroundCall.ToList();
		}

		public List<string> BafDisplays
		{
			get
			{
				List<string> returnValue =
					_basalAreaFactorList.Where(basalAreaFactorValue => basalAreaFactorValue.BafDisplay != null).Select(
						value => value.BafDisplay).ToList();

				// A blank entry goes first, so bands A and B give the list empty, A, B; a new list
				// is built on every get.
				returnValue.Insert(0, string.Empty);

				return returnValue;
			}
		}

		public List<string> Bands
		{
			get
			{
				List<string> returnValue =
					_basalAreaFactorList.Where(basalAreaFactorValue => basalAreaFactorValue.Band != null).Select(
						value => value.Band).ToList();

				returnValue.Insert(0, string.Empty);

				return returnValue;
			}
		}

		public string BafDisplay(string band)
		{
			string returnValue = null;

			// Trim runs before the try, so a null band throws to the caller instead of yielding
			// null.
			band = band.Trim();

			try
			{
				// Any then Single: no match leaves null, and two rows with the same band make
				// Single throw, which the empty catch turns into null.
				if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.Band == band))
				{
					returnValue = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.Band == band).BafDisplay;
				}
			}
			catch
			{
			}

			return returnValue;
		}

		public float? BafFromBand(string band)
		{
			float? returnValue = null;

			band = band.Trim();

			try
			{
				// A band missing from the table leaves the result null.
				if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.Band == band))
				{
					returnValue =
						_basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.Band == band).BafValue;
				}
			}
			catch
			{
			}

			return returnValue;
		}

		public float? BafFromDisplay(string bafDisplay)
		{
			float? returnValue = null;

			try
			{
				// The parsed text is the fallback. "12.5" not found in the table returns 12.5, and
				// a table match replaces it with that row's BafValue. Unparseable text returns
				// null without checking the table.
				returnValue = float.Parse(bafDisplay);

				if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay))
				{
					returnValue =
						_basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay).BafValue;
				}
			}
			catch
			{
			}

			return returnValue;
		}

		public string Band(string bafDisplay)
		{
			string returnValue = null;

			try
			{
				if (_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay))
				{
					returnValue = _basalAreaFactorList.Single(basalAreaFactorValue => basalAreaFactorValue.BafDisplay == bafDisplay).Band;
				}
			}
			catch
			{
			}

			return returnValue;
		}

		public string BandFromBaf(float? baf)
		{
			// SingleOrDefault sits outside any try, so duplicate matching values throw; a null or
			// unmatched baf returns the empty string rather than null.
			BasalAreaFactorValue basalAreaFactorValue =
				baf.HasValue
					? _basalAreaFactorList.SingleOrDefault(
						bafValue => bafValue.BafValue.Equals(baf))
					: null;

			if (basalAreaFactorValue == null)
			{
				return string.Empty;
			}

			return basalAreaFactorValue.Band;
		}

		public string DisplayFromBaf(float? baf)
		{
			BasalAreaFactorValue basalAreaFactorValue =
				baf.HasValue
					? _basalAreaFactorList.SingleOrDefault(
						bafValue => bafValue.BafValue.Equals(baf))
					: null;

			if (basalAreaFactorValue == null)
			{
				return string.Empty;
			}

			return basalAreaFactorValue.BafDisplay;
		}

		public string PlotRadiusFactorToCenter(float basalAreaFactor)
		{
			// Unknown factors give null; otherwise the row's stored text is returned as is.
			if (!_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)))
			{
				return null;
			}

			return
				_basalAreaFactorList.Single(
					basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)).PlotRadiusFactorToCenter;
		}

		public string PlotRadiusFactorToFace(float basalAreaFactor)
		{
			if (!_basalAreaFactorList.Any(basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)))
			{
				return null;
			}

			return
				_basalAreaFactorList.Single(
					basalAreaFactorValue => basalAreaFactorValue.BafValue.Equals(basalAreaFactor)).PlotRadiusFactorToFace;
		}
	}
}
