/*
 * Reads reference tables from the lookup database, whose name and password come from settings and
 * are handed to the base repository. Most getters query one table by name with all records and all
 * fields, then map the query models to domain objects through _Mapper. The Bgc methods narrow the
 * biogeoclimatic classification one level at a time, from zone to subzone, variant, phase and site
 * series. Codes reads an ordered code list and then adjusts it for the current site purpose, taken
 * from the injected global state. Every property getter runs a new query on each access; nothing
 * is cached.
 */
namespace SYDAFEN.Common.Data.Repository
{
    using CRUD.Read.Model.Core;
    using CRUD.Read.Model.Lookup;
    using CRUD.Read.Provider.Core;
    using CRUD.Read.Provider.Lookup;
    using Domain.Core;
    using Domain.Data.Lookup.Manual;
    using Domain.EventAggregator.DbMetadataChange;
    using Domain.Enum;
    using ORM.Extension;
    using System.Collections.Generic;
    using System.Linq;
    using Utility.BaseClass;
    using Utility.Lookup;
    using Utility.Configuration;
    using Utility.DependencyInjection;
    using Utility.Map;

    public class LookupRepository:BaseRepository, ILookupRepository
    {
        /// <summary>
        /// The settings object is not kept as a field. Only its lookup database name and password
        /// reach the base constructor, so all queries here go to that database.
        /// </summary>
        public LookupRepository(IDataGlobal dataGlobal, IDomainMetadataRepository domainMetadataRepository,
            IDbMetadataChange dbMetadataChange, IMapper mapper,
            ISelfTrackingMappingProvider selfTrackingMappingProvider, ISettings settings)
            : base(dataGlobal, domainMetadataRepository, mapper, selfTrackingMappingProvider, dbMetadataChange, settings.LookupDatabase, settings.LookupDatabasePassword)
        {
        }

        /// <summary>
        /// Changes the mapped list in place and returns the same list. Only "HeightSource",
        /// "DiameterSource" and "CrownClass" are touched; any other code name passes through
        /// unchanged. It resolves IDataGlobal from the Injector instead of using the one given to
        /// the constructor.
        /// </summary>
        private IList<Code> CodesHandler(string codeName, List<Code> codes)
        {
            // For the two source code lists, a CMI site purpose removes code "C". A ground call
            // purpose instead adds a "-" placeholder at the front.
            if (codeName == "HeightSource" || codeName == "DiameterSource")
            {
                // State
                IDataGlobal state = Injector.Resolve<IDataGlobal>();
                // If the state or its SitePurpose is null, the list is returned as queried.
                if (state != null)
                {
                    if (state.SitePurpose != null)
                    {
                        if (((SitePurpose)state.SitePurpose).IsCmi())
                        {
                            // FindIndex finds only the first "C", so a duplicate "C" row would
                            // stay in the list.
                            int i = codes.FindIndex(x => x.Value == "C");
                            if (i >= 0)
                            {
                                codes.RemoveAt(i);
                            }
                        }
                        else
                        {
                            if (state.SitePurpose.IsGroundCall())
                            {
                                // The null-conditional gives null for a null list, and null is not
                                // equal to false. So a null list skips the insert instead of
                                // throwing.
                                bool? isAvailable = codes?.Any(c => c.Value == "-");
                                if (isAvailable == false)
                                {
                                    // Index 0 makes the "empty" choice appear first, with hot key
                                    // ".". The check above prevents a second "-" when the table
                                    // already holds one.
                                    codes.Insert(0, new Code() { Value = "-", Description = "empty", HotKey = "." });
                                }
                            }
                        }
                    }
                }
            }
            else if (codeName == "CrownClass")
            {
                // State
                IDataGlobal state = Injector.Resolve<IDataGlobal>();
                if (state != null)
                {
                    // "H" is removed for every purpose except ground call. When SitePurpose is
                    // null the list keeps "H".
                    if (state.SitePurpose != null &&
                        !state.SitePurpose.IsGroundCall())
                    {
                        int i = codes.FindIndex(x => x.Value == "H");
                        if (i >= 0)
                        {
                            codes.RemoveAt(i);
                        }
                    }
                }
            }

            return codes;
        }

        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues
        {
            get
            {
                IList<BasalAreaFactorValueQm> queried =
                    Query<BasalAreaFactorValueQm, AllRecordsAllFieldsQp>(nameof(BasalAreaFactorValue));
                return _Mapper.Map<ICollection<BasalAreaFactorValue>>(queried);
            }
        }

        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall
        {
            get
            {
                // Uses the same query model and mapping as BasalAreaFactorValues, but reads from
                // the source named "BasalAreaFactorValueGroundCall".
                IList<BasalAreaFactorValueQm> queried = Query<BasalAreaFactorValueQm,
                    AllRecordsAllFieldsQp>("BasalAreaFactorValueGroundCall");
                return _Mapper.Map<ICollection<BasalAreaFactorValue>>(queried);
            }
        }

        public bool BgcExists(string zone,
            string subzone, string variant, string phase)
        {
            // The query is expected to return exactly one integer row. Single throws if there is
            // no row or more than one, and any value other than 1 counts as false.
            bool exists =
                ParameterQualifiedQuery<FieldQm<int>, BgcExistsQp>(new[] { zone.Parameter("Zone"),
                    subzone.Parameter("Subzone"), variant.Parameter("Variant"),
                    phase.Parameter("Phase") }).Single().Value == 1;
            return exists;
        }

        public IEnumerable<string> BgcPhases(string zone, string subzone,
            string variant)
        {
            // NullableFieldQm lets a phase be null, so the list may hold null entries. ToList runs
            // the query now rather than on later enumeration.
            IEnumerable<string> results =
                ParameterQualifiedQuery<NullableFieldQm<string>, BgcPhaseQp>(new[] { zone.Parameter("Zone"),
                    subzone.Parameter("Subzone"), variant.Parameter("Variant") })
                    .Select(entity => entity.Value)
                    .ToList();
            return results;
        }

        public IEnumerable<string> BgcSiteSeries(string zone, string subzone,
            string variant, string phase)
        {
            IEnumerable<string> results =
                ParameterQualifiedQuery<NullableFieldQm<string>, BgcSiteSeriesQp>(new[] { zone.Parameter("Zone"),
                    subzone.Parameter("Subzone"), variant.Parameter("Variant"),
                    phase.Parameter("Phase") })
                    .Select(entity => entity.Value)
                    .ToList();
            return results;
        }

        public IEnumerable<string> BgcSubzones(string zone)
        {
            // Returns the distinct Subzone values of BioGeoClimatic rows whose Zone equals the
            // given zone, matched through its id parameter.
            IEnumerable<string> results =
                Query<FieldQm<string>, AllRecordsDistinctFieldWhereIdQp>(new[] { zone.IdParameter() },
                    "Subzone", nameof(BioGeoClimatic), "Zone")
                    .Select(entity => entity.Value)
                    .ToList();
            return results;
        }

        public IEnumerable<string> BgcVariants(string zone, string subzone)
        {
            // Unlike phases and site series, this goes through Query rather than
            // ParameterQualifiedQuery, with the named Zone and Subzone parameters.
            IEnumerable<string> results =
                Query<NullableFieldQm<string>, BgcVariantQp>(new[] { zone.Parameter("Zone"), subzone.Parameter("Subzone") })
                    .Select(entity => entity.Value)
                    .ToList();
            return results;
        }

        public IList<string> BgcZones
        {
            get
            {
                // Returns the distinct Zone values of BioGeoClimatic, ordered. This is the first
                // level the Bgc methods below narrow down from.
                IList<string> results =
                    Query<FieldQm<string>, AllRecordsDistinctFieldOrderedQp>("Zone",
                            nameof(BioGeoClimatic))
                        .Select(entity => entity.Value)
                        .ToList();
                return results;
            }
        }

        public IEnumerable<BioGeoClimatic> BioGeoClimatics
        {
            get
            {
                IList<BioGeoClimaticQm> queried =
                    Query<BioGeoClimaticQm, AllRecordsAllFieldsQp>(nameof(BioGeoClimatic));
                return _Mapper.Map<ICollection<BioGeoClimatic>>(queried);
            }
        }

        public IEnumerable<CallGradeCriteria> CallGradeCriteria
        {
            get
            {
                IList<CallGradeCriteriaQm> queried =
                    Query<CallGradeCriteriaQm, AllRecordsAllFieldsQp>(nameof(CallGradeCriteria));
                return _Mapper.Map<ICollection<CallGradeCriteria>>(queried);
            }
        }

        public void CloseConnection()
        {
            // Closes the store connection that this repository's queries share.
            _Store.Connection.Close();
        }

        public IEnumerable<string> CodeDescriptions(string codeName)
        {
            // There is no ToList here, so the Select projection runs each time the result is
            // enumerated. The same holds for CodeValues.
            IEnumerable<string> results =
                Query<FieldQm<string>, QueryProvider>(nameof(Code.Description), codeName)
                    .Select(entity => entity.Value);
            return results;
        }

        public IEnumerable<string> CodeValues(string codeName)
        {
            IEnumerable<string> results =
                Query<FieldQm<string>, QueryProvider>(nameof(Code.Value), codeName)
                    .Select(entity => entity.Value);
            return results;
        }

        public IList<Code> Codes(string codeName)
        {
            // OrderedCodeQp sets the row order callers see. The mapping targets List<Code> because
            // CodesHandler needs FindIndex, RemoveAt and Insert.
            IList<StringLookupQm> queried = Query<StringLookupQm, OrderedCodeQp>(codeName);
            List<Code> mapped = _Mapper.Map<List<Code>>(queried);
            return CodesHandler(codeName, mapped);
        }

        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings
        {
            get
            {
                IList<DamageAgentSeverityRatingQm> queried =
                    Query<DamageAgentSeverityRatingQm, AllRecordsAllFieldsQp>(
                        nameof(DamageAgentSeverityRating));
                return _Mapper.Map<ICollection<DamageAgentSeverityRating>>(queried);
            }
        }

        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatingsAll
        {
            get
            {
                // Same model and mapping as DamageAgentSeverityRatings, read from the separate
                // "DamageAgentSeverityRatingAll" source.
                IList<DamageAgentSeverityRatingQm> queried =
                    Query<DamageAgentSeverityRatingQm, AllRecordsAllFieldsQp>("DamageAgentSeverityRatingAll");
                return _Mapper.Map<ICollection<DamageAgentSeverityRating>>(queried);
            }
        }

        public string Description(string codeName, string value)
        {
            // Finds the Description of the codeName row whose Value equals value. With no match it
            // returns "Not Entered"; with several matches the first one wins. Example:
            // Description("CrownClass", "H") returns that row's description.
            IList<FieldQm<string>> queried =
                Query<FieldQm<string>, SingleRecordWhereIdQp>(new[] { value.IdParameter() },
                    nameof(Code.Description), codeName, nameof(Code.Value));
            if (!queried.Any())
                return "Not Entered";
            return queried.First().Value;
        }

        public IEnumerable<DimensionLimits> DimensionLimits
        {
            get
            {
                IList<DimensionLimitsQm> queried =
                    Query<DimensionLimitsQm, AllRecordsAllFieldsQp>(nameof(DimensionLimits));
                return _Mapper.Map<ICollection<DimensionLimits>>(queried);
            }
        }

        public IEnumerable<LandCoverClassification> LandCoverClassifications
        {
            get
            {
                IList<LandCoverClassificationQm> queried =
                    Query<LandCoverClassificationQm, AllRecordsAllFieldsQp>(nameof(LandCoverClassification));
                return _Mapper.Map<ICollection<LandCoverClassification>>(queried);
            }
        }


        public IEnumerable<ProgramPurpose> ProgramPurposes
        {
            get
            {
                // The qualified nameof still yields the simple name "ProgramPurpose", which is
                // used as the table name.
                IList<ProgramPurposeQm> queried =
                    Query<ProgramPurposeQm, AllRecordsAllFieldsQp>(nameof(Domain.Data.Lookup.Manual.ProgramPurpose));
                return _Mapper.Map<ICollection<ProgramPurpose>>(queried);
            }
        }

        public IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues
        {
            get
            {
                IList<SeverityRatingAllowedValueQm> queried =
                    Query<SeverityRatingAllowedValueQm, AllRecordsAllFieldsQp>(nameof(SeverityRatingAllowedValue));
                return _Mapper.Map<ICollection<SeverityRatingAllowedValue>>(queried);
            }
        }

        public IEnumerable<TreeSpeciesGradingXRef> TreeSpeciesGradingXRefs
        {
            get
            {
                IList<TreeSpeciesGradingXRefQm> queried =
                    Query<TreeSpeciesGradingXRefQm, AllRecordsAllFieldsQp>(nameof(TreeSpeciesGradingXRef));
                return _Mapper.Map<ICollection<TreeSpeciesGradingXRef>>(queried);
            }
        }

        public System.Guid ValidationVersionId
        {
            get
            {
                // Reads the id column of "ValidationRulesetVersion". Single throws unless the
                // table holds exactly one row.
                return Query<IdQueryModel, QueryProvider>(DataExtensions.IdName, "ValidationRulesetVersion").Single().Id;
            }
        }

        public IEnumerable<VegetativePhenologicalClass> VegetativePhenologicalClasses
        {
            get
            {
                IList<VegetativePhenologicalClassQm> queried =
                    Query<VegetativePhenologicalClassQm, AllRecordsAllFieldsQp>(nameof(VegetativePhenologicalClass));
                return _Mapper.Map<ICollection<VegetativePhenologicalClass>>(queried);
            }
        }

        public IEnumerable<VegetativeSpecies> VegetativeSpecies
        {
            get
            {
                IList<VegetativeSpeciesQm> queried =
                    Query<VegetativeSpeciesQm, AllRecordsAllFieldsQp>(nameof(Domain.Data.Lookup.Manual.VegetativeSpecies));
                return _Mapper.Map<ICollection<VegetativeSpecies>>(queried);
            }
        }
    }
}
