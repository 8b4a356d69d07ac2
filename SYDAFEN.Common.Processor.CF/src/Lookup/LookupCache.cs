/*
 * Serves lookup lists (codes, species, damage-agent severity ratings, dimension limits) from a
 * named cache, building each entry on first request and sliding its expiration on every read.
 * Every public accessor goes through the indexer, which takes a lock on the cached-object table
 * and calls InnerThis. InnerThis either fetches the list from the lookup processor or derives it
 * from another cached list. The code-list methods then filter or reshape copies by site purpose
 * and control metadata. Per-damage-agent results are memoised separately and dropped when the site
 * visit changes to none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Lookup
{
    /// <summary>
    /// Relies on the base Cache for the _CachedObjects table, the _CacheLife duration and Remove;
    /// this class decides how each named lookup is built.
    /// </summary>
    public class LookupCache : Cache, IMetadataLookupCache, ILookupCache
    {
        /// <summary>
        /// Names of the lookups derived from the VegetativeSpecies master list; used by the indexer
        /// and by LoadLargeLookups.
        /// </summary>
        private readonly IEnumerable<string> _vegetativeSpeciesLiookups = new[] { "HerbAndMossSpecies", "TreeAndShrubSpecies", "ShrubSpecies" };
        private readonly ILookupProcessor _processor;
        private readonly IGlobal _global;
        private readonly IDataGlobal _dataGlobal;
        /// <summary>
        /// These three lists are built lazily on first read and then kept for the object's
        /// lifetime; the site-visit handler does not reset them.
        /// </summary>
        private List<string> _percentageAllowedValues;
        private List<string> _dfeCondAllowedValues;
        private List<string> _nineNieBAllowedValues;
        /// <summary>
        /// Both damage-agent memos are keyed only by damage agent and are set to null only when the
        /// site visit is cleared, so a result computed once is reused until then.
        /// </summary>
        private Dictionary<string, string> _damageAgentAllowedValueDescriptions;
        private Dictionary<string, List<SeverityRatingAllowedValue>> _damageAgentAllowedValues;
        /// <summary>
        /// One-entry memo for DimensionLimitForSpp: the last species asked for and the limits found
        /// for it, which may be null.
        /// </summary>
        private DimensionLimits _curDimension;
        private string _curDimensionSpp;

        public LookupCache(ISettings settings, ILookupProcessor processor, IGlobal global, IDataGlobal dataGlobal, ISiteVisitChanged siteVisitChanged)
            : base(settings)
        {
            _processor = processor;
            _global = global;
            _dataGlobal = dataGlobal;

            // From construction on, every site-visit change runs OnSiteVisitChanged.
            siteVisitChanged.Subscribe(OnSiteVisitChanged);
        }

        /// <summary>
        /// Returns the cached value for a lookup name, building it the first time. Callers must
        /// hold the _CachedObjects lock, as the indexer does.
        /// </summary>
        private object InnerThis(string lookupName)
        {
            CacheKey key = new CacheKey(lookupName);
            CachedObject obj;

            // A missing key triggers a build; a present key is returned even if its value is null.
            if (!_CachedObjects.ContainsKey(key))
            {
                object val = null;
                
                switch (lookupName)
                {
                    case "BasalAreaFactorValue":
                        val = _processor.BasalAreaFactorValues;
                        break;

                    case "BasalAreaFactorValueGroundCall":
                        val = _processor.BasalAreaFactorValuesGroundCall;
                        break;

                    case "BioGeoClimatic":
                        val = _processor.BioGeoClimatics;
                        break;

                    case "CallGradeCriteria":
                        val = _processor.CallGradeCriterias;
                        break;

                    case "DamageAgentSeverityRating":
                        val = _processor.DamageAgentSeverityRatings;
                        break;

                    case "DamageAgentSeverityRatingAll":
                        val = _processor.DamageAgentSeverityRatingsAll;
                        break;

                    case "DimensionLimits":
                        val = _processor.DimensionLimits;
                        break;

                    case "HerbAndMossSpecies":
                        // Derived lists call InnerThis recursively, so the sorted
                        // VegetativeSpecies list is built once and cached under its own key.
                        // Filtering keeps that sort order. This list holds lifeforms "5" to "14"
                        // plus the UNKNOWN entry, stored as List<Code>.
                        val = ((IEnumerable<VegetativeSpecies>)InnerThis("VegetativeSpecies"))
                            .Where(vs => vs.Lifeform == "5" || vs.Lifeform == "6" || vs.Lifeform == "7" || vs.Lifeform == "8" || vs.Lifeform == "9" || vs.Lifeform == "10" || vs.Lifeform == "11" || vs.Lifeform == "12" || vs.Lifeform == "13" || vs.Lifeform == "14" || vs.Value == "UNKNOWN")
                            .Cast<Code>()
                            .ToList();

                        break;

                    case "LandCoverClassification":
                        val = _processor.LandCoverClassifications;
                        break;

                    case "ProgramPurpose":
                        val = _processor.ProgramPurposes;
                        break;

                    case "SeverityRatingAllowedValue":
                        val = _processor.SeverityRatingAllowedValues;
                        break;

                    case "ShrubSpecies":
                        // Lifeforms "3" and "4" only, plus UNKNOWN; these are a subset of
                        // TreeAndShrubSpecies.
                        val = ((IEnumerable<VegetativeSpecies>)InnerThis("VegetativeSpecies"))
                            .Where(vs => vs.Lifeform == "3" || vs.Lifeform == "4" || vs.Value == "UNKNOWN")
                            .Cast<Code>()
                            .ToList();

                        break;

                    case "TreeAndShrubSpecies":
                        // Lifeforms "1" to "4" plus UNKNOWN.
                        val = ((IEnumerable<VegetativeSpecies>)InnerThis("VegetativeSpecies"))
                            .Where(vs => vs.Lifeform == "1" || vs.Lifeform == "2" || vs.Lifeform == "3" || vs.Lifeform == "4" || vs.Value == "UNKNOWN")
                            .Cast<Code>()
                            .ToList();

                        break;

                    case "TreeSpeciesGradingXRef":
                        val = _processor.TreeSpeciesGradingXRefs;
                        break;

                    case "VegetativeSpecies":
                        // Sorted by Value so that every derived species list is in value order
                        // too.
                        val = _processor.VegetativeSpecies.OrderBy(vs => vs.Value).ToList();
                        break;

                    case "VegetativePhenologicalClass":
                        val = _processor.VegetativePhenologicalClasses;
                        break;

                    case "MeasurementStatus":
                        // The blank code is inserted into the list that gets cached, so it is
                        // built once per cache entry. Codes(string) later filters a copy of this
                        // list for ground-call sites.
                        val = _processor.Codes(lookupName);

                        // To clear any value set
                        (val as IList<Code>).Insert(0, new Code { Value = string.Empty,  Description = String.Empty });
                        break;

                    default:
                        // Any name without a case is passed straight to the processor as a
                        // code-table name.
                        val = _processor.Codes(lookupName);
                        break;
                }

                // The indexer calls this under the lock, so each name is built by only one
                // thread at a time.
                _CachedObjects.Add(key, new CachedObject { Value = val });
            }

            obj = _CachedObjects[key];

            // Always update the value
            obj.Expiration = DateTime.Now + _CacheLife;

            return obj.Value;
        }

        /// <summary>
        /// Warms the three derived species lists when the site purpose is NFI, so their first use
        /// does not pay the build cost.
        /// </summary>
        public void LoadLargeLookups()
        {
            if (this._dataGlobal.SitePurpose.HasValue && this._dataGlobal.SitePurpose.IsNfi())
            {
                this._vegetativeSpeciesLiookups.ForEach(vegetativeSpeciesLookup =>
                {
                    // The value is discarded; reading through the indexer is what fills the cache.
                    object val = this[vegetativeSpeciesLookup];
                });
            }
        }

        private void OnSiteVisitChanged(Guid? siteVisitId)
        {
            // Damage-agent memos are reset only when the visit becomes none; switching directly
            // between two visits keeps them.
            if (!siteVisitId.HasValue)
            {
                _damageAgentAllowedValues = null;
                _damageAgentAllowedValueDescriptions = null;
            }

            //These were cached to improve performance when displaying data, but defaulting/calculations can affect these, so we are clearing them to ensure recalaculation
            Remove("CrownClass");
            Remove("HeightSource");
        }

        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues
        {
            get { return (IEnumerable<BasalAreaFactorValue>)this["BasalAreaFactorValue"]; }
        }

        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall
        {
            get { return (IEnumerable<BasalAreaFactorValue>)this["BasalAreaFactorValueGroundCall"]; }
        }

        public IEnumerable<BioGeoClimatic> BioGeoClimatics
        {
            get { return (IEnumerable<BioGeoClimatic>)this["BioGeoClimatic"]; }
        }

        /// <summary>
        /// Builds the list a control shows: the nullable or plain code list, with the leading null
        /// code optionally swapped for N/A, then trimmed by the control's filter. It returns an
        /// empty list when the metadata has no lookup source.
        /// </summary>
        public virtual List<Code> Codes(ControlMetadata metadata)
        {
            var codes = new List<Code>();

            if (metadata.LookupSource != null)
            {
                // ToList makes a private copy, so the replacements and removals below do not alter
                // the cached list.
                codes = (metadata.IsNullable ? NullableCodes(metadata.LookupSource) : Codes(metadata.LookupSource)).ToList();

                if (codes.Any())
                {
                    Code nullTestCode = codes.First();

                    // Handle Does Not Apply: the shared null code is replaced in this list, not
                    // changed.
                    if (nullTestCode == Code.NullCode && metadata.UseDoesNotApplyForNull)
                    {
                        codes[0] = new Code { HotKey = StringConstants.DOES_NOT_APPLY, Value = StringConstants.DOES_NOT_APPLY, Description = "N/A" };
                    }

                    // Filter Codes
                    LookupFilter filter = metadata.LookupFilter;
                    if (filter != null)
                    {
                        string hotKey = null;
                        // Walks from the end so RemoveAt does not shift entries still to be
                        // visited. For example, with [A, B, C] where only B fails, C is checked at
                        // index 2, B is removed at index 1, and A stays at index 0.
                        for (int i = codes.Count - 1; i >= 0; --i)
                        {
                            if (filter.IsValidCodeInList(codes[i].Value, out hotKey))
                            {
                                // A filter that returns a hot key overrides the code's own hot
                                // key; an empty one leaves it as is.
                                if (!string.IsNullOrEmpty(hotKey))
                                {
                                    codes[i].HotKey = hotKey;
                                }
                            }
                            else
                            {
                                codes.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            return codes;
        }

        /// <summary>
        /// Returns the cached list for a code name, or for MeasurementAnomaly and MeasurementStatus
        /// a filtered copy that depends on the current site visit and site purpose.
        /// </summary>
        public IList<Code> Codes(string codeName)
        {
            var codes = (IList<Code>) this[codeName];
            switch (codeName)
            {
                case "MeasurementAnomaly":
                    if (_global.IsCurrentSiteVisitEstablishment)
                    {
                        //EYSM Establishment site purpose has set sub codes (Zero, Non-forest)
                        if (_dataGlobal.SitePurpose.IsEarlyYsm())
                        {
                            // string.Contains is a substring test, so a value of "Z", "P" or "F"
                            // is kept, and so is a null value. For example, [null, "Z", "P", "X"]
                            // becomes [null, "Z", "P"].
                            codes = codes.Where(code => code.Value == null || "ZPF".Contains(code.Value)).ToPageableList();
                        }
                        else
                        {
                            //Off site establishment stands
                            codes = codes.Where(code => code.Value == null || code.Value == "Z").ToPageableList();
                        }
                    }
                    //Validates the correct code in the dropdown based on site purpose
                    else
                    {
                        if (!_dataGlobal.SitePurpose.IsEarlyYsm())
                        {
                            // The inverse substring test drops "P" and "F" while keeping "Z" and
                            // null values.
                            codes = codes.Where(code => code.Value == null || !"PF".Contains(code.Value)).ToPageableList();
                        }
                    }
                    
                    break;

                case "MeasurementStatus":
                    if (_dataGlobal.SitePurpose.IsGroundCall())
                    {
                        // Drops NOC, and if the first remaining entry is not COL, reverses the
                        // whole list. For example, ["", "NOC", "COL"] becomes ["", "COL"], whose
                        // first value is not COL, so it is reversed to ["COL", ""]. LINQ Reverse
                        // produces a new sequence, so the cached list keeps its order.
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

        /// <summary>
        /// Returns the severity-rating allowed values for one damage agent, memoised per agent. The
        /// STEMRUST1 narrowing reads the site purpose from _dataGlobal at the time of the first
        /// call for that agent.
        /// </summary>
        public IEnumerable<SeverityRatingAllowedValue> DamageAgentSeverityRatingAllowedValues(string damageAgent, SitePurpose sitePurpose)
        {
            if (_damageAgentAllowedValues == null)
            {
                _damageAgentAllowedValues = new Dictionary<string, List<SeverityRatingAllowedValue>>();
            }

            if (!_damageAgentAllowedValues.ContainsKey(damageAgent))
            {
                List<SeverityRatingAllowedValue> values = new List<SeverityRatingAllowedValue>();

                // SingleOrDefault throws if two ratings share the agent. When there are none, an
                // empty list is memoised.
                var damageAgentSeverityRating = DamageAgentSeverityRatings.SingleOrDefault(dasr => dasr.DamageAgent == damageAgent);
                if (damageAgentSeverityRating != null)
                {
                    values = SeverityRatingAllowedValues.Where(srav => srav.DamageAgentSeverity == damageAgentSeverityRating.DamageAgentSeverity).ToList();

                    // Only return numeric values for "Rust Count" based on project type
                    if (damageAgentSeverityRating.DamageAgentSeverity == "STEMRUST1")
                    {
                        if (_dataGlobal.SitePurpose != null && (_dataGlobal.SitePurpose == SitePurpose.C || _dataGlobal.SitePurpose == SitePurpose.S))
                        {
                            // For site purposes C and S, keeps only entries whose Low is non-empty
                            // and whose first character passes IsDigit.
                            values = values.Where(sr => !string.IsNullOrEmpty(sr.Low) && sr.Low[0].IsDigit()).ToList();
                        }
                    }
                }

                _damageAgentAllowedValues.Add(damageAgent, values);
            }

            return _damageAgentAllowedValues[damageAgent];
        }

        /// <summary>
        /// Builds a memoised text listing the allowed values for a damage agent. A range becomes
        /// ":Low-High", a single value becomes Low, and an entry with neither becomes " is blank
        /// (no entry)". For example, a Low "0"/High "100" range and a single value "L" give
        /// ":0-100,L".
        /// </summary>
        public string DamageAgentAllowedValuesDescription(string damageAgent, SitePurpose sitePurpose)
        {
            if (_damageAgentAllowedValueDescriptions == null)
            {
                _damageAgentAllowedValueDescriptions = new Dictionary<string, string>();
            }

            if (!_damageAgentAllowedValueDescriptions.ContainsKey(damageAgent))
            {
                List<string> severityRatingValues = new List<string>();

                DamageAgentSeverityRatingAllowedValues(damageAgent, sitePurpose).ForEach(
                    value =>
                    {
                        if (value.High != null)
                        {
                            severityRatingValues.Add(String.Format(":{0}-{1}", value.Low, value.High));
                        }
                        else if (value.Low == null)
                        {
                            severityRatingValues.Add(" is blank (no entry)");
                        }
                        else
                        {
                            severityRatingValues.Add(value.Low);
                        }
                    });

                // With no allowed values at all, the text names the damage agent as unknown or
                // invalid.
                _damageAgentAllowedValueDescriptions.Add(damageAgent,
                    severityRatingValues.Any() ? String.Join(",", severityRatingValues.ToArray()) : String.Format(" is unknown or damage {0} is invalid", damageAgent));
            }

            return _damageAgentAllowedValueDescriptions[damageAgent];
        }

        private IEnumerable<string> PercentageAllowedValues
        {
            get
            {
                if (_percentageAllowedValues == null)
                {
                    _percentageAllowedValues = new List<string>();

                    // Yields "1" through "100": 100 unpadded strings with no zero.
                    for (var i = 1; i <= 100; i++)
                    {
                        _percentageAllowedValues.Add(i.ToString());
                    }
                }

                return _percentageAllowedValues;
            }
        }

        private IEnumerable<string> DfeCondAllowedValues
        {
            get
            {
                if (_dfeCondAllowedValues == null)
                {
                    _dfeCondAllowedValues = new List<string>();

                    // Two nested digit loops yield "00" through "99", 100 two-character strings in
                    // ascending order.
                    for (var i = 0; i <= 9; i++)
                    {
                        var first = i.ToString();
                        for (var j = 0; j <= 9; j++)
                        {
                            _dfeCondAllowedValues.Add(first + j);
                        }
                    }
                }

                return _dfeCondAllowedValues;
            }
        }

        private IEnumerable<string> NineNieBAllowedValues
        {
            get
            {
                if (_nineNieBAllowedValues == null)
                {
                    _nineNieBAllowedValues = new List<string>();

                    for (var i = 0; i <= 99; i++)
                    {
                        // The "D2" format pads to two digits, giving "00B" through "99B".
                        var codeValue = i.ToString("D2") + "B";
                        _nineNieBAllowedValues.Add(codeValue);
                    }
                }

                return _nineNieBAllowedValues;
            }
        }

        /// <summary>
        /// Expands each allowed value into the literal strings a user may enter. A High of "99"
        /// adds "00" to "99", a High of "99B" adds "00B" to "99B", and any other High adds "1" to
        /// "100", whatever the Low is. An entry with a null High adds its Low as is, which may be
        /// null. Overlapping ranges can produce duplicates.
        /// </summary>
        public IEnumerable<string> DamageAgentAllowedValues(string damageAgent, SitePurpose sitePurpose)
        {
            List<string> values = new List<string>();

            DamageAgentSeverityRatingAllowedValues(damageAgent, sitePurpose).ForEach(
                srav =>
                {
                    if (srav.High != null)
                    {
                        if (srav.High == "99")
                        {
                            values.AddRange(DfeCondAllowedValues);
                        }
                        else if (srav.High == "99B")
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
            get { return (IEnumerable<DamageAgentSeverityRating>)this["DamageAgentSeverityRating"]; }
        }

        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatingsAll
        {
            get { return (IEnumerable<DamageAgentSeverityRating>)this["DamageAgentSeverityRatingAll"]; }
        }

        public string Description(string codeName, string value)
        {
            var codes = Codes(codeName);
            // SingleOrDefault throws if two codes share the value. Null is returned when no code
            // matches.
            var code = codes.SingleOrDefault(c => c.Value == value);

            if (code == null)
            {
                return null;
            }

            return code.Description;
        }

        public IEnumerable<string> Descriptions(string codeName)
        {
            var descriptions = Codes(codeName).Select(code => code.Description);
            return descriptions;
        }

        /// <summary>
        /// Only the most recent species is remembered, so alternating between two species rescans
        /// DimensionLimits each time. Asking for the same species twice returns the stored result,
        /// even when it is null.
        /// </summary>
        public DimensionLimits DimensionLimitForSpp(string spp)
        {
            if (this._curDimensionSpp != spp)
            {
                this._curDimensionSpp = spp;

                this._curDimension = this.DimensionLimits.SingleOrDefault(dl => dl.Species == spp);
            }

            return this._curDimension;
        }

        public IEnumerable<DimensionLimits> DimensionLimits
        {
            get { return (IEnumerable<DimensionLimits>)this["DimensionLimits"]; }
        }

        /// <summary>
        /// Both branches call InnerThis under the same lock on _CachedObjects. The species branch
        /// assigns the value before leaving the lock instead of returning from inside it.
        /// </summary>
        public override object this[string lookupName]
        {
            get
            {
                // Every lookup takes the lock. The nested
                // InnerThis("VegetativeSpecies") call runs on the same thread, and C# locks are
                // re-entrant, so the nested call does not deadlock.
                if (_vegetativeSpeciesLiookups.All(ln => ln != lookupName))
                {
                    lock (_CachedObjects)
                    {
                        return this.InnerThis(lookupName);
                    }
                }

                object val;

                lock (_CachedObjects)
                {
                    val = this.InnerThis(lookupName);
                }

                return val;
            }
        }

        public IEnumerable<LandCoverClassification> LandCoverClassifications
        {
            get { return (IEnumerable<LandCoverClassification>)this["LandCoverClassification"]; }
        }

        public LookupCodes Lookup(ControlMetadata metadata)
        {
            var codes = Codes(metadata);

            // Wraps the filtered list in the pageable form LookupCodes expects.
            var result = new LookupCodes { Codes = codes.ToPageableList() };

            return result;
        }

        /// <summary>
        /// Copies the cached list and prepends the shared Code.NullCode, which
        /// Codes(ControlMetadata) tests for by reference.
        /// </summary>
        public IList<Code> NullableCodes(string codeName)
        {
            var codes = Codes(codeName).ToList();

            codes.Insert(0, Code.NullCode);

            return codes;
        }

        public IEnumerable<string> NullableDescriptions(string codeName)
        {
            var descriptions = Descriptions(codeName).ToList();

            // The leading null keeps positions aligned with NullableCodes, so index i names the
            // same entry in both lists.
            descriptions.Insert(0, null);

            return descriptions;
        }

        public IEnumerable<string> NullableValues(string codeName)
        {
            var values = Values(codeName).ToList();

            // The leading empty string plays the same role for values that Code.NullCode plays for
            // codes.
            values.Insert(0, string.Empty);

            return values;
        }

        public IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues
        {
            get { return (IEnumerable<SeverityRatingAllowedValue>)this["SeverityRatingAllowedValue"]; }
        }

        public IEnumerable<string> Values(string codeName)
        {
            var values = Codes(codeName).Select(code => code.Value);
            return values;
        }
    }
}
