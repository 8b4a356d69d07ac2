/*
 * Serves lookup lists by name from a shared cache, loading each one from the lookup processor the
 * first time it is asked for and refreshing its expiration on every read. The typed properties and
 * Codes(string) all read through the indexer and cast its result. Codes(string) then narrows
 * MeasurementStatus by the current site visit and site purpose. Codes(ControlMetadata) adds a null
 * or does-not-apply first entry and applies the control's filter. Damage agent allowed values and
 * their descriptions are memoized per damage agent in dictionaries that are dropped when the site
 * visit is cleared.
 */
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Lookup;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.Lookup
{
	public class LookupCache : Utility.Caching.Cache, IMetadataLookupCache
	{
		private readonly ILookupProcessor _processor;
		private readonly IGlobal _global;
		private readonly IDataGlobal _dataGlobal;
		private List<string> _percentageAllowedValues;
		private List<string> _dfeCondAllowedValues;
		private List<string> _nineNieBAllowedValues;
		/// <summary>
		/// Both memos are keyed by damage agent only, not by site purpose, and are reset only by
		/// OnSiteVisitChanged.
		/// </summary>
		private Dictionary<string, string> _damageAgentAllowedValueDescriptions;
		private Dictionary<string, List<SeverityRatingAllowedValue>> _damageAgentAllowedValues;

		public LookupCache(ISettings settings,
			ILookupProcessor processor,
			IGlobal global,
			IDataGlobal dataGlobal,
			Domain.EventAggregator.SiteVisit.ISiteVisitChanged siteVisitChanged)
			: base(settings)
		{
			_processor = processor;
			_global = global;
			_dataGlobal = dataGlobal;
			// Each site visit change drops site-dependent entries, so later reads load them again.
			siteVisitChanged.Subscribe(OnSiteVisitChanged);
		}

		public override object this[string lookupName]
		{
			get
			{
				
				// Every name is read under the shared lock, so no entry is built by two threads at
				// once. The three species lookups build on VegetativeSpecies on the same thread,
				// and the lock is re-entrant.
				if(_vegetativeSpeciesLiookups.All(ln => ln != lookupName))
				{
					lock(_CachedObjects)
					{
						return InnerThis(lookupName);
					}
				}
				lock(_CachedObjects)
				{
					return InnerThis(lookupName);
				}
			}
		}

		#region Lookups

		/// <summary>
		/// These names are built from VegetativeSpecies rather than from the processor, and
		/// LoadLargeLookups preloads them.
		/// </summary>
		private readonly IEnumerable<string> _vegetativeSpeciesLiookups = new[] { "HerbAndMossSpecies", "TreeAndShrubSpecies", "ShrubSpecies" };

		private object InnerThis(string lookupName)
		{
			var key = new CacheKey(lookupName);
			// An entry is built only when its key is absent; later reads reuse the stored object.
			if(!_CachedObjects.ContainsKey(key))
			{
				object cachedValue = null;

				switch(lookupName)
				{
					
					case "BasalAreaFactorValue":
						cachedValue = _processor.BasalAreaFactorValues;
						break;
					case "BasalAreaFactorValueGroundCall":
						cachedValue = _processor.BasalAreaFactorValuesGroundCall;
						break;
					case "BioGeoClimatic":
						cachedValue = _processor.BioGeoClimatics;
						break;
					case "CallGradeCriteria":
						cachedValue = _processor.CallGradeCriterias;
						break;
					case "DamageAgentSeverityRating":
						cachedValue = _processor.DamageAgentSeverityRatings;
						break;
					case "DamageAgentSeverityRatingAll":
						cachedValue = _processor.DamageAgentSeverityRatingsAll;
						break;
					case "DimensionLimits":
						cachedValue = _processor.DimensionLimits;
						break;

					case "HerbAndMossSpecies":
						// Calls InnerThis directly, so the nested read stays inside the lock
						// already held and also caches VegetativeSpecies. Keeps lifeforms 5 to 14
						// plus the UNKNOWN value, cast to Code so Codes(string) can cast the
						// result to IList<Code>.
						cachedValue = (from vs in InnerThis("VegetativeSpecies") as IEnumerable<VegetativeSpecies>
							where vs.Lifeform == "5" || vs.Lifeform == "6" || vs.Lifeform == "7"
								|| vs.Lifeform == "8" || vs.Lifeform == "9" || vs.Lifeform == "10"
								|| vs.Lifeform == "11" || vs.Lifeform == "12" || vs.Lifeform == "13"
								|| vs.Lifeform == "14" || vs.Value == "UNKNOWN"
							select vs).Cast<Code>().ToList();
						break;
					case "LandCoverClassification":
						cachedValue = _processor.LandCoverClassifications;
						break;
					
					case "ProgramPurpose":
						cachedValue = _processor.ProgramPurposes;
						break;
					case "SeverityRatingAllowedValue":
						cachedValue = _processor.SeverityRatingAllowedValues;
						break;

					case "ShrubSpecies":
						// Keeps lifeforms 3 and 4 plus UNKNOWN, taken from the sorted
						// VegetativeSpecies list.
						cachedValue = (from vs in InnerThis("VegetativeSpecies") as IEnumerable<VegetativeSpecies>
							where vs.Lifeform == "3" || vs.Lifeform == "4" || vs.Value == "UNKNOWN"
							select vs).Cast<Code>().ToList();
						break;
					case "TreeAndShrubSpecies":
						// Keeps lifeforms 1 to 4 plus UNKNOWN.
						cachedValue = (from vs in InnerThis("VegetativeSpecies") as IEnumerable<VegetativeSpecies>
							where vs.Lifeform == "1" || vs.Lifeform == "2" || vs.Lifeform == "3"
								|| vs.Lifeform == "4" || vs.Value == "UNKNOWN"
							select vs).Cast<Code>().ToList();
						break;
					
					case "TreeSpeciesGradingXRef":
						cachedValue = _processor.TreeSpeciesGradingXRefs;
						break;

					case "VegetativeSpecies":
						// Sorted by Value, so the three derived species lists keep this order.
						cachedValue = _processor.VegetativeSpecies.OrderBy(vs => vs.Value).ToList();
						break;
					case "VegetativePhenologicalClass":
						cachedValue = _processor.VegetativePhenologicalClasses;
						break;
					case "MeasurementStatus":
						// The blank first entry is inserted into the list the processor returned,
						// once, when the entry is cached; later filters in Codes(string) decide
						// whether it survives.
						cachedValue = _processor.Codes(lookupName);
						((IList<Code>)cachedValue).Insert(0, new Code { Value = string.Empty, Description = string.Empty });
						break;	
					default:
						// Any other name is read as a code table name.
						cachedValue = _processor.Codes(lookupName);
						break;
				}

				_CachedObjects.Add(key, new CachedObject
				{
					Value = cachedValue
				});
			}
			var item = _CachedObjects[key];
			// Sliding expiration: every read moves the expiry to now plus _CacheLife.
			item.Expiration = System.DateTime.Now + _CacheLife;
			return item.Value;
		}
		#endregion

		public void LoadLargeLookups()
		{
			// Preloads only when a site purpose is set and it is an NFI purpose.
			if(_dataGlobal.SitePurpose.HasValue && _dataGlobal.SitePurpose.IsNfi())
			{
				// The values read are discarded; the reads only fill the cache.
				_vegetativeSpeciesLiookups.ForEach(vegetativeSpeciesLookup => { var cachedValue = this[vegetativeSpeciesLookup]; });
			}
		}

		private void OnSiteVisitChanged(System.Guid? siteVisitId)
		{
			// The damage agent memos are dropped only when the visit is cleared, not on a switch
			// between visits.
			if(!siteVisitId.HasValue)
			{
				_damageAgentAllowedValues = null;
				_damageAgentAllowedValueDescriptions = null;
			}

			// Removed on every change, cleared or not.
			Remove("CrownClass");
			Remove("HeightSource");
		}

		public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues
		{
			get
			{
				return (IEnumerable<BasalAreaFactorValue>)this["BasalAreaFactorValue"];
			}
		}

		public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall
		{
			get
			{
				return (IEnumerable<BasalAreaFactorValue>)this["BasalAreaFactorValueGroundCall"];
			}
		}

		public IEnumerable<BioGeoClimatic> BioGeoClimatics
		{
			get
			{
				return (IEnumerable<BioGeoClimatic>)this["BioGeoClimatic"];
			}
		}

		/// <summary>
		/// Returns an empty list when the control has no LookupSource. Nullable controls get
		/// NullableCodes, whose first entry is Code.NullCode.
		/// </summary>
		public virtual List<Code> Codes(ControlMetadata metadata)
		{
			var response = new List<Code>();
			if(metadata.LookupSource != null)
			{
				response = (metadata.IsNullable ? NullableCodes(metadata.LookupSource) : Codes(metadata.LookupSource)).ToList();
				if(response.Any())
				{
					var nullCode = response.First();
					// The reference comparison matches only the shared NullCode instance, which is
					// then replaced in this list by a new does-not-apply entry.
					if(nullCode == Code.NullCode && metadata.UseDoesNotApplyForNull)
					{
						response[0] = new Code { HotKey = StringConstants.DOES_NOT_APPLY, Value = StringConstants.DOES_NOT_APPLY, Description = "N/A" };
					}

					var lookupFilter = metadata.LookupFilter;
					if(lookupFilter != null)
					{
						// Walks backwards so RemoveAt does not shift entries not yet visited.
						for(var index = response.Count - 1; index >= 0; --index)
						{
							string hotkey;
							// Codes the filter rejects are removed; accepted codes take the hot
							// key it returns, if that is not empty.
							if(lookupFilter.IsValidCodeInList(response[index].Value, out hotkey))
							{
								if(!string.IsNullOrEmpty(hotkey))
								{
									response[index].HotKey = hotkey;
								}
							}
							else
							{
								response.RemoveAt(index);
							}
						}
					}
				}
			}
			return response;
		}

		public IList<Code> Codes(string codeName)
		{
			// The cast expects the cached value to be an IList<Code>.
			var codes = (IList<Code>)this[codeName];
			switch(codeName)
			{
				case "MeasurementAnomaly":
					break;

				case "MeasurementStatus":

				// On an establishment visit, early YSM purposes keep null values and any value
				// found inside "ZPF"; the substring test keeps "" too, since every string contains
				// the empty string.
				if(_global.IsCurrentSiteVisitEstablishment)
				{
					if(_dataGlobal.SitePurpose.IsEarlyYsm())
					{
						codes = codes.Where(code => code.Value == null || "ZPF".Contains(code.Value)).ToPageableList();
						break;
					}
					// Other establishment purposes keep only null and "Z", so the blank
					// MeasurementStatus entry is dropped here.
					codes = codes.Where(code => code.Value == null || code.Value == "Z").ToPageableList();
				}
				else if(_dataGlobal.SitePurpose.IsEarlyYsm())
				{
					// Non-establishment early YSM drops values found inside "PF"; the blank entry
					// is dropped as well, because "PF".Contains("") is true.
					codes = codes.Where(code => code.Value == null || !"PF".Contains(code.Value)).ToPageableList();
				}
				if (_global.IsCurrentSiteVisitGroundCall)
				{
					// Ground call visits drop NOC; if the first remaining entry is not COL, the
					// whole list is reversed.
					codes = codes.Where(code => code.Value != "NOC").ToList();

					if (codes[0].Value != "COL")
					{
						codes = codes.Reverse().ToList();
					}
				}

				break;

				default:

				break;
			}
			return codes;
		}

		public IEnumerable<SeverityRatingAllowedValue> DamageAgentSeverityRatingAllowedValues(string damageAgent, SYDAFEN.Common.Domain.Enum.SitePurpose sitePurpose)
		{
			if(_damageAgentAllowedValues == null)
			{
				_damageAgentAllowedValues = new Dictionary<string, List<SeverityRatingAllowedValue>>();
			}
			if(!_damageAgentAllowedValues.ContainsKey(damageAgent))
			{
				var allowedValues = new List<SeverityRatingAllowedValue>();
				// An unknown damage agent gives an empty list, which is memoized like any other.
				var damageAgentSeverityRating = DamageAgentSeverityRatings.SingleOrDefault(dasr => dasr.DamageAgent == damageAgent);
				if(damageAgentSeverityRating != null)
				{
					allowedValues = SeverityRatingAllowedValues.Where(srav => srav.DamageAgentSeverity == damageAgentSeverityRating.DamageAgentSeverity).ToList();

					if(damageAgentSeverityRating.DamageAgentSeverity == "STEMRUST1")
					{
						// This reads _dataGlobal.SitePurpose, not the sitePurpose argument; pond
						// pine purposes keep only values whose Low starts with a digit.
						if(_dataGlobal.SitePurpose != null && (_dataGlobal.SitePurpose == Domain.Enum.SitePurpose.ETC_POND_PINE || _dataGlobal.SitePurpose == Domain.Enum.SitePurpose.POND_PINE))
						{
							allowedValues = allowedValues.Where(sr => sr.Low[0].IsDigit()).ToList();
						} 
					}

				}
				_damageAgentAllowedValues.Add(damageAgent, allowedValues);
			}
			return _damageAgentAllowedValues[damageAgent];
		}

		public string DamageAgentAllowedValuesDescription(string damageAgent, SYDAFEN.Common.Domain.Enum.SitePurpose sitePurpose)
		{
			if(_damageAgentAllowedValueDescriptions == null)
			{
				_damageAgentAllowedValueDescriptions = new Dictionary<string, string>();
			}
			if(!_damageAgentAllowedValueDescriptions.ContainsKey(damageAgent))
			{
				var severityRatingValues = new List<string>();
				// Ranges render as ":low-high", single values as Low, and a null Low as " is blank
				// (no entry)". For example {Low "1", High "5"} and {Low "X"} join to ":1-5,X".
				DamageAgentSeverityRatingAllowedValues(damageAgent, sitePurpose).ForEach(value =>
				{
					if(value.High != null)
					{
						severityRatingValues.Add(string.Format(':' + "{0}-{1}", value.Low, value.High));
					}
					else
					{
						if(value.Low == null)
						{
							severityRatingValues.Add(" is blank (no entry)");
						}
						else
						{
							severityRatingValues.Add(value.Low);
						}
					}
				});
				// An empty result is stored as the "is unknown or invalid" text instead of an
				// empty string.
				_damageAgentAllowedValueDescriptions.Add(damageAgent, severityRatingValues.Any() ? string.Join(",", severityRatingValues.ToArray()) : string.Format(" is unknown or damage {0} is invalid", damageAgent));
			}
			return _damageAgentAllowedValueDescriptions[damageAgent];
		}

		/// <summary>
		/// Lazily built strings "1" through "100".
		/// </summary>
		private IEnumerable<string> PercentageAllowedValues
		{
			get
			{
				if(_percentageAllowedValues == null)
				{
					_percentageAllowedValues = new List<string>();
					for(var i = 1; i <= 100; ++i)
					{
						_percentageAllowedValues.Add(i.ToString());
					}
				}

				return _percentageAllowedValues;
			}
		}

		/// <summary>
		/// Lazily built two-digit strings "00" through "99", 100 entries.
		/// </summary>
		private IEnumerable<string> DfeCondAllowedValues
		{
			get
			{
				if(_dfeCondAllowedValues == null)
				{
					_dfeCondAllowedValues = new List<string>();
					for(var i = 0; i <= 9; ++i)
					{
						var digit1 = i.ToString();
						for(var j = 0; j <= 9; ++j)
						{
							_dfeCondAllowedValues.Add(digit1 + j);
						}
					}
				}
				return _dfeCondAllowedValues;
			}
		}

		/// <summary>
		/// Lazily built "00B" through "99B", using two-digit padding.
		/// </summary>
		private IEnumerable<string> NineNieBAllowedValues
		{
			get
			{
				if(_nineNieBAllowedValues == null)
				{
					_nineNieBAllowedValues = new List<string>();
					for(var i = 0; i <= 99; ++i)
					{
						var value = i.ToString("D2") + "B";
						_nineNieBAllowedValues.Add(value);
					}
				}
				return _nineNieBAllowedValues;
			}
		}

		/// <summary>
		/// Expands each allowed value into concrete strings. A High of "99" adds 00 to 99, "99B"
		/// adds 00B to 99B, any other High adds 1 to 100 whatever Low is, and a value without High
		/// adds its Low. The list is rebuilt on each call, and overlapping ranges add repeats.
		/// </summary>
		public IEnumerable<string> DamageAgentAllowedValues(string damageAgent, SYDAFEN.Common.Domain.Enum.SitePurpose sitePurpose)
		{
			var values = new List<string>();
			DamageAgentSeverityRatingAllowedValues(damageAgent, sitePurpose).ForEach(srav =>
			{
				if(srav.High != null)
				{
					if(srav.High == "99")
					{
						values.AddRange(DfeCondAllowedValues);
					}
					else if(srav.High == "99B")
					{
						values.AddRange(NineNieBAllowedValues);
					}
					else
					{
						values.AddRange(PercentageAllowedValues);
					}
				}
				else
				{
					values.Add(srav.Low);
				}
			});
			return values;
		}

		public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings
		{
			get
			{
				return (IEnumerable<DamageAgentSeverityRating>)this["DamageAgentSeverityRating"];
			}
		}

		public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatingsAll
		{
			get
			{
				return (IEnumerable<DamageAgentSeverityRating>)this["DamageAgentSeverityRatingAll"];
			}
		}

		public string Description(string codeName, string value)
		{
			// Returns null when no code matches; more than one match makes SingleOrDefault throw.
			var code = Codes(codeName).SingleOrDefault(c => c.Value == value);
			if(code == null)
			{
				return null;
			}
			return code.Description;
		}

		public IEnumerable<string> Descriptions(string codeName)
		{
			return Codes(codeName).Select(code => code.Description);
		}

		/// <summary>
		/// A one-entry memo of the last species asked for, together with its limits.
		/// </summary>
		private string _curDimensionSpp;
		private DimensionLimits _curDimension;

		public DimensionLimits DimensionLimitForSpp(string spp)
		{
			if(_curDimensionSpp != spp)
			{
				_curDimensionSpp = spp;
				// A null result is memoized too, until a different species is asked for.
				_curDimension = DimensionLimits.SingleOrDefault(dl => dl.Species == spp);
			}
			return _curDimension;
		}

		public IEnumerable<DimensionLimits> DimensionLimits
		{
			get
			{
				return (IEnumerable<DimensionLimits>)this["DimensionLimits"];
			}
		}

		public IEnumerable<LandCoverClassification> LandCoverClassifications
		{
			get
			{
				return (IEnumerable<LandCoverClassification>)this["LandCoverClassification"];
			}
		}

		public LookupCodes Lookup(ControlMetadata metadata)
		{
			var codes = Codes(metadata);
			return new LookupCodes
			{
				Codes = codes.ToPageableList(),
			};
		}

		public IList<Code> NullableCodes(string codeName)
		{
			var codes = Codes(codeName).ToList();
			// The shared NullCode instance, which Codes(ControlMetadata) recognizes by reference.
			codes.Insert(0, Code.NullCode);
			return codes;
		}

		public IEnumerable<string> NullableDescriptions(string codeName)
		{
			var descriptions = Descriptions(codeName).ToList();
			// The null goes at index 0, the same position NullableCodes gives NullCode.
			descriptions.Insert(0, null);
			return descriptions;
		}

		public IEnumerable<string> NullableValues(string codeName)
		{
			var values = Values(codeName).ToList();
			// An empty string at index 0 stands for the null entry in value lists.
			values.Insert(0, "");
			return values;
		}

		public IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues
		{
			get
			{
				return (IEnumerable<SeverityRatingAllowedValue>)this["SeverityRatingAllowedValue"];
			}
		}

		public IEnumerable<string> Values(string codeName)
		{
			return Codes(codeName).Select(code => code.Value);
		}
	}
}
