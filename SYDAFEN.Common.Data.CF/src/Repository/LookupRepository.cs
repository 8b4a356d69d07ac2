/*
 * Reads lookup data such as code lists, biogeoclimatic zone values and reference tables through
 * the base repository's generic query helpers, and maps query models to domain objects with the
 * injected mapper. Most table properties share one shape: query every record and field of a named
 * table, then map the rows to a collection, with a new query on each read. Codes also passes its
 * mapped list through CodesHandler, which edits the list in place according to the current site
 * purpose. The BGC methods take zone, subzone, variant and phase as query parameters to narrow the
 * values they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange;
using SYDAFEN.Common.Domain.Site.SitePackage;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Repository
{
    public class LookupRepository :  BaseRepository, ILookupRepository
    {
        /// <summary>
        /// Forwards the injected services to BaseRepository and takes the lookup database name and
        /// password from settings. The base constructor takes dbMetadataChange after
        /// selfTrackingMappingProvider, which is not the order used in this constructor's parameter
        /// list.
        /// </summary>
        public LookupRepository(IDataGlobal dataGlobal, IDomainMetadataRepository domainMetadataRepository, IDbMetadataChange dbMetadataChange, IMapper mapper, ISelfTrackingMappingProvider selfTrackingMappingProvider, ISettings settings)
            : base(dataGlobal, domainMetadataRepository, mapper, selfTrackingMappingProvider, dbMetadataChange, settings.LookupDatabase, settings.LookupDatabasePassword)
        {

        }

        /// <summary>
        /// Edits and returns the same list it receives, so the caller's list changes as well. The
        /// site purpose comes from resolving IDataGlobal through Injector at call time, not from
        /// the instance given to the constructor. Code names other than HeightSource,
        /// DiameterSource and CrownClass pass through unchanged.
        /// </summary>
        private IList<Code> CodesHandler(string codeName, List<Code> codes)
        { 
            if (codeName == "HeightSource" || codeName == "DiameterSource")
            {
                var siteData = Injector.Resolve<IDataGlobal>();
                // With no resolved data or no site purpose, the list is returned unchanged. This
                // guard is what lets the later SitePurpose.Value read go ahead without its own
                // null check.
                if (siteData == null || siteData.SitePurpose == null)
                {
                    return codes;
                }
                // When IsCmi holds, the first code whose Value is "C" is removed. FindIndex
                // returns -1 when there is no match, and the index check keeps RemoveAt from
                // throwing in that case. Only the first match is removed; for example, [A, C, D]
                // becomes [A, D].
                if (siteData.SitePurpose.Value.IsCmi())
                {
                    var index = codes.FindIndex(x => x.Value == "C");
                    if (index >= 0)
                    {
                        codes.RemoveAt(index);
                    }
                }
                else if (siteData.SitePurpose.IsGroundCall())
                {
                  
                    // For a ground-call purpose, an entry with Value "-", Description "empty" and
                    // HotKey "." is inserted at the front. The Any check keeps a list that already
                    // holds "-" from getting a second one; for example, [A, B] becomes [-, A, B].
                    if (!codes.Any(c=>c.Value=="-"))
                    {
                        codes.Insert(0, new Code {Value = "-", Description = "empty", HotKey = "."});
                    }

                }
            }
            else if (codeName == "CrownClass")
            {
                // For CrownClass, the list is returned unchanged when there is no resolved data or
                // no site purpose. The first "H" code is removed only when a purpose is set and it
                // is not ground call.
                var siteData = Injector.Resolve<IDataGlobal>();
                if (siteData == null)
                {
                    return codes;
                }
                if (siteData.SitePurpose != null && !siteData.SitePurpose.IsGroundCall())
                {
                    var index = codes.FindIndex(x => x.Value == "H");
                    if (index >= 0)
                    {
                        codes.RemoveAt(index);
                    }
                }
            }
            return codes;
        }

        /// <summary>
        /// Each get runs a new query over all records and fields of BasalAreaFactorValue and maps
        /// the result; nothing is cached between reads.
        /// </summary>
        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValues
        {
            get
            {
                var queryModels = Query<BasalAreaFactorValueQm, AllRecordsAllFieldsQp>("BasalAreaFactorValue");
                var models = _Mapper.Map<ICollection<BasalAreaFactorValue>>(queryModels);
                return models;
            }
        }
        /// <summary>
        /// Works the same way as BasalAreaFactorValues, but queries the name formed by appending
        /// "GroundCall", which gives BasalAreaFactorValueGroundCall.
        /// </summary>
        public IEnumerable<BasalAreaFactorValue> BasalAreaFactorValuesGroundCall
        {
            get
            {
                var queryModels = Query<BasalAreaFactorValueQm, AllRecordsAllFieldsQp>("BasalAreaFactorValue" + "GroundCall");
                var models = _Mapper.Map<ICollection<BasalAreaFactorValue>>(queryModels);
                return models;
            }
        }
        /// <summary>
        /// Single throws unless the query returns exactly one row. Only a value of 1 counts as
        /// existing, so 0 or any other number gives false.
        /// </summary>
        public bool BgcExists(string zone, string subzone, string variant, string phase)
        {
            var result = ParameterQualifiedQuery<FieldQm<int>, BgcExistsQp>(new[]
                {
                    zone.Parameter("Zone"),
                    subzone.Parameter("Subzone"),
                    variant.Parameter("Variant"),
                    phase.Parameter("Phase")
                }).Single().Value;
            return result == 1;
        }

        /// <summary>
        /// ToList runs the projection here, so the caller gets a filled list rather than a deferred
        /// sequence.
        /// </summary>
        public IEnumerable<string> BgcPhases(string zone, string subzone, string variant)
        {
            var queryModels = ParameterQualifiedQuery<NullableFieldQm<string>, BgcPhaseQp>(new[]
                {
                    zone.Parameter("Zone"),
                    subzone.Parameter("Subzone"),
                    variant.Parameter("Variant")
                });
            var queryModelValues = queryModels.Select(entity => entity.Value).ToList();
            return queryModelValues;
        }

        /// <summary>
        /// Takes the same four parameters as BgcExists, but returns one site-series string for each
        /// returned row.
        /// </summary>
        public IEnumerable<string> BgcSiteSeries(string zone, string subzone, string variant, string phase)
        {
            var queryModels = ParameterQualifiedQuery<NullableFieldQm<string>, BgcSiteSeriesQp>(new[]
                {
                    zone.Parameter("Zone"),
                    subzone.Parameter("Subzone"),
                    variant.Parameter("Variant"),
                    phase.Parameter("Phase")
                });
            var queryModelValues = queryModels.Select(entity => entity.Value).ToList();
            return queryModelValues;
        }

        /// <summary>
        /// Unlike the other BGC lookups, this one uses the generic distinct-field provider. It
        /// passes Subzone, BioGeoClimatic and Zone as names, and zone as the id parameter.
        /// </summary>
        public IEnumerable<string> BgcSubzones(string zone)
        {
            var queryModels = Query<FieldQm<string>, AllRecordsDistinctFieldWhereIdQp>(new[] { zone.IdParameter() }, "Subzone", "BioGeoClimatic", "Zone");
            var queryModelValues = queryModels.Select(entity => entity.Value).ToList();
            return queryModelValues;
        }

        public IEnumerable<string> BgcVariants(string zone, string subzone)
        {
            var queryModels = Query<NullableFieldQm<string>, BgcVariantQp>(new[] { zone.Parameter("Zone"),subzone.Parameter("Subzone") });
            var queryModelValues = queryModels.Select(entity => entity.Value).ToList();
            return queryModelValues;
        }


        /// <summary>
        /// Returns an IList rather than an IEnumerable, built from the Zone field of BioGeoClimatic
        /// through the ordered distinct-field provider.
        /// </summary>
        public IList<string> BgcZones
        {
            get
            {
                
                var queryModels = Query<FieldQm<string>, AllRecordsDistinctFieldOrderedQp>("Zone", "BioGeoClimatic");
                var queryModelValues = queryModels.Select(entity => entity.Value).ToList();
                return queryModelValues;
            }
        }

        public IEnumerable<BioGeoClimatic> BioGeoClimatics
        {
            get
            {
                var queryModels = Query<BioGeoClimaticQm, AllRecordsAllFieldsQp>("BioGeoClimatic");
                var models = _Mapper.Map<ICollection<BioGeoClimatic>>(queryModels);
                return models;
            }
        }

        public IEnumerable<CallGradeCriteria> CallGradeCriteria
        {
            get
            {
                var queryModels = Query<CallGradeCriteriaQm, AllRecordsAllFieldsQp>("CallGradeCriteria");
                var models = _Mapper.Map<ICollection<CallGradeCriteria>>(queryModels);
                return models;
            }

        }

        /// <summary>
        /// Closes the store's connection directly; this repository does nothing else when closing.
        /// </summary>
        public void CloseConnection()
        {
            _Store.Connection.Close();
        }

        /// <summary>
        /// Only the Select is deferred here, so descriptions are projected each time the caller
        /// enumerates the result. CodeValues has the same shape, with Value in place of
        /// Description.
        /// </summary>
        public IEnumerable<string> CodeDescriptions(string codeName)
        {
            var queryModels = Query<FieldQm<string>, QueryProvider>(new[] { "Description", codeName });
          
            var values = queryModels.Select(entity => entity.Value);
            return values;
        }

        /// <summary>
        /// Returns list of lookup values for codeName
        /// </summary>
        /// <param name="codeName">Name of code</param>
        /// <returns>List of lookup values</returns>
        public IEnumerable<string> CodeValues(string codeName)
        {
            var queryModels = Query<FieldQm<string>, QueryProvider>(new []{ "Value", codeName });
            var values = queryModels.Select(entity => entity.Value);
            return values;
        }

        /// <summary>
        /// The query models are mapped to a List so that CodesHandler can insert and remove entries
        /// before the list is returned.
        /// </summary>
        public IList<Code> Codes(string codeName)
        {
            var queryModels = Query<StringLookupQm, OrderedCodeQp>(new[] { codeName });
            var codes = _Mapper.Map<List<Code>>(queryModels);
            return CodesHandler(codeName,codes);
        }

        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatings
        {
            get
            {
                var queryModels = Query<DamageAgentSeverityRatingQm, AllRecordsAllFieldsQp>("DamageAgentSeverityRating");
                var models = _Mapper.Map<ICollection<DamageAgentSeverityRating>>(queryModels);
                return models;
            }
        }

        /// <summary>
        /// Queries the table name with "All" appended, DamageAgentSeverityRatingAll, instead of
        /// DamageAgentSeverityRating.
        /// </summary>
        public IEnumerable<DamageAgentSeverityRating> DamageAgentSeverityRatingsAll
        {
            get
            {
                var queryModels = Query<DamageAgentSeverityRatingQm, AllRecordsAllFieldsQp>("DamageAgentSeverityRating" + "All");
                var models = _Mapper.Map<ICollection<DamageAgentSeverityRating>>(queryModels);
                return models;
            }
        }
 
        /// <summary>
        /// value is passed as the id parameter, and Value is the field it is matched against. When
        /// no row comes back, the literal "Not Entered" is returned instead of null. Calling Any
        /// and then First may enumerate the query result twice.
        /// </summary>
        public string Description(string codeName , string value)
        {
            var queryModels = Query<FieldQm<string>, SingleRecordWhereIdQp>(new [] { value.IdParameter() }, "Description", codeName, "Value");
            var description = queryModels.Any() ? queryModels.First().Value : "Not Entered";
            return description;
        }
        public IEnumerable<DimensionLimits> DimensionLimits
        {
            get
            {
                var queryModels = Query<DimensionLimitsQm, AllRecordsAllFieldsQp>("DimensionLimits");
                var models = _Mapper.Map<ICollection<DimensionLimits>>(queryModels);
                return models;
            }
        }

        public IEnumerable<LandCoverClassification> LandCoverClassifications
        {
            get
            {
                var queryModels = Query<LandCoverClassificationQm, AllRecordsAllFieldsQp>("LandCoverClassification");
                var models = _Mapper.Map<ICollection<LandCoverClassification>>(queryModels);
                return models;
            }
        }

        public IEnumerable<ProgramPurpose> ProgramPurposes
        {
            get
            {
                var queryModels = Query<ProgramPurposeQm, AllRecordsAllFieldsQp>("ProgramPurpose");
                var models = _Mapper.Map<ICollection<ProgramPurpose>>(queryModels);
                return models;
            }
        }

        public IEnumerable<SeverityRatingAllowedValue> SeverityRatingAllowedValues
        {
            get
            {
                var queryModels = Query<SeverityRatingAllowedValueQm, AllRecordsAllFieldsQp>("SeverityRatingAllowedValue");
                var models = _Mapper.Map<ICollection<SeverityRatingAllowedValue>>(queryModels);
                return models;
            }
        }

        public IEnumerable<TreeSpeciesGradingXRef> TreeSpeciesGradingXRefs
        {
            get
            {
                var queryModels = Query<TreeSpeciesGradingXRefQm, AllRecordsAllFieldsQp>("TreeSpeciesGradingXRef");
                var models = _Mapper.Map<ICollection<TreeSpeciesGradingXRef>>(queryModels);
                return models;
            }
        }

        /// <summary>
        /// It makes sense for this to be here as it never changes.
        /// </summary>
        public Guid ValidationVersionId
        {
            // Single throws if the ValidationRulesetVersion query yields no rows or more than one.
            // The id is queried again on every get.
            get
            {
                var idModel = Query<IdQueryModel, QueryProvider>(new[] { DataExtensions.IdName, "ValidationRulesetVersion" }).Single();
                return idModel.Id;
            }
        }

        public IEnumerable<VegetativePhenologicalClass> VegetativePhenologicalClasses
        {
            get
            {
                var queryModels = Query<VegetativePhenologicalClassQm, AllRecordsAllFieldsQp>("VegetativePhenologicalClass");
                var models = _Mapper.Map<ICollection<VegetativePhenologicalClass>>(queryModels);
                return models;
            }
        }

        /// <summary>
        /// The property has the same name as the type it returns. Like the other table properties,
        /// it queries the whole VegetativeSpecies table and maps it on each read.
        /// </summary>
        public IEnumerable<VegetativeSpecies> VegetativeSpecies
        {
            get
            {
                var queryModels = Query<VegetativeSpeciesQm, AllRecordsAllFieldsQp>("VegetativeSpecies");
                var models = _Mapper.Map<ICollection<VegetativeSpecies>>(queryModels);
                return models;
            }
        }
    }
}
