/*
 * Reads crew members, certifications, document file names, plot measurements, plot corners, log
 * assessments and plots from a SQL Server Compact database and returns them as domain or
 * view-model objects. Most methods build SqlCeParameter arrays whose names match the @placeholders
 * in their where clauses, pass them with table, field and condition strings to the generic Query
 * method, and map the returned rows through _Mapper. Several results have ResetTracking called
 * after mapping, so freshly loaded objects start from a clean tracking state. PlotClusterVms fills
 * each cluster through PlotCorners, which reads ordered rows via PlotCornerEntities.
 * TreePlotMeasurementExists falls back to HasPlotCategoryType when no plot number is given, and
 * the parameterless LogAssessments feeds a fixed SELECT to the string overload, which reads
 * columns by position.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.CRUD.Read.Model;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Data.CRUD.Read.Provider;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Site;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;
using CrewMemberDomain = SYDAFEN.Common.Domain.Data.CrewMember;
using CrewMemberEntity = SYDAFEN.Common.Data.Entity.CrewMember;
using LogAssessmentDomain = SYDAFEN.Common.Domain.Data.LogAssessment;
using OcularLayerDomain = SYDAFEN.Common.Domain.Data.OcularLayer;
using OcularLayerEntity = SYDAFEN.Common.Data.Entity.OcularLayer;
using PlotCornerDomain = SYDAFEN.Common.Domain.Data.PlotCorner;
using PlotCornerEntity = SYDAFEN.Common.Data.Entity.PlotCorner;
using PlotDomain = SYDAFEN.Common.Domain.Data.Plot;
using PlotEntity = SYDAFEN.Common.Data.Entity.Plot;
using PlotMeasurementDomain = SYDAFEN.Common.Domain.Data.PlotMeasurement;
using PlotMeasurementEntity = SYDAFEN.Common.Data.Entity.PlotMeasurement;



namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        #region Public Methods        

        /// <summary>
        /// Loads the CrewMember row whose Id equals crewMemberId and maps it to the domain type;
        /// Single throws when no row or more than one row comes back, so callers must pass an id
        /// that exists.
        /// </summary>
        public Domain.Data.CrewMember CrewMember(Guid crewMemberId)
        {
            var parameters = new [] {crewMemberId.IdParameter()};
            var entity = Query<CrewMemberEntity, SingleRecordAllFieldsWhereIdQp>(parameters,
                                                                                "CrewMember",
                                                                                DataExtensions.IdName).Single();
            var domain = _Mapper.Map<CrewMemberDomain>(entity);
            return domain;
        }

        /// <summary>
        /// Returns the CrewMemberId of every CrewMemberCertification row whose CertificationType
        /// equals the given text; an unknown certification gives an empty list, not null.
        /// </summary>
        public IEnumerable<Guid> CrewMemberIdsWithCertification(string certification)
        {
            var parameters = new[] { certification.IdParameter() };
            var qm = Query<FieldQm<Guid>, AllRecordsWhereIdQp>(parameters,
                                                               "CrewMemberId",
                                                               "CrewMemberCertification",
                                                               "CertificationType");
            // ToList runs the projection now, so the caller gets a materialized list rather than a
            // deferred query.
            return qm.Select(crewMemberQm => crewMemberQm.Value).ToList();
        }

        /// <summary>
        /// The query yields one row per crew member and certification pair, so a member with three
        /// certifications arrives as three rows. Each read of this property runs the query again.
        /// </summary>
        public IEnumerable<CrewMemberLookup> CrewMemberLookup
        {
            get
            {
                var qms = Query<CrewMemberLookupQm, CrewMemberLookupQp>().ToList();
                // Distinct with the comparer collapses the repeated member rows, and GroupJoin
                // collects every row sharing that Id. Null certifications are dropped, so a member
                // without any gets an empty list. Example: rows (A, Ann, Lee, X), (A, Ann, Lee,
                // Y), (B, Bo, Ng, null) give A "Ann Lee" [X, Y] and B "Bo Ng" [].
                var lookups = qms.Distinct(new CrewMemberLookupQmComparer())
                                 .GroupJoin(qms,
                                            distinct => distinct.Id,
                                            entity => entity.Id,
                                            (distinct, entity) => new CrewMemberLookup
                                                {
                                                    Id = distinct.Id,
                                                    FullName = string.Format("{0} {1}", distinct.FirstName, distinct.LastName),
                                                    Certifications =
                                                        entity.Select(e => e.Certification)
                                                              .Where(cert => cert != null)
                                                              .ToList()
                                                });
                // The joined sequence is deferred, but it works over the qms list already in
                // memory, so enumerating it does not query the database again.
                return lookups;
            }
        }

        /// <summary>
        /// Returns the FileName value of each Document row; the Select is not materialized, so the
        /// projection runs when the caller enumerates it.
        /// </summary>
        public IEnumerable<string> DocumentPaths
        {
            get
            {
                var qm = Query<FieldQm<string>, QueryProvider>("FileName",
                                                               "Document");
                return qm.Select(qm1 => qm1.Value);
            }
        }

        /// <summary>
        /// True when a PlotMeasurement row matches both the measurement type and the site visit,
        /// false when none does. SingleOrDefault throws, rather than returning true, if the query
        /// yields more than one record.
        /// </summary>
        public bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType,
                                           Guid siteVisitId)
        {
            // The parameter names must match @MeasurementType and @SiteVisitId in the where clause
            // below, or the query cannot bind them.
            var parameters = new SqlCeParameter[]
                {
                    plotMeasurementType.Parameter("MeasurementType"),
                    siteVisitId.Parameter("SiteVisitId")
                };

            var qm = Query<FieldQm<Guid>, SingleRecordWhereQp>(parameters,
                                                               DataExtensions.IdName,
                                                               "PlotMeasurement",
                                                               "MeasurementType = @MeasurementType AND SiteVisitId = @SiteVisitId").SingleOrDefault();
            return qm != null;
        }

        /// <summary>
        /// Same check as HasPlotMeasurementType, but matches on the Category column.
        /// TreePlotMeasurementExists uses it when no plot number is given, so any plot number in
        /// that category counts.
        /// </summary>
        public bool HasPlotCategoryType(PlotCategory  plotCategory,
                                        Guid siteVisitId)
        {
            var parameters = new SqlCeParameter[]
                {
                    plotCategory.Parameter("Category"),
                    siteVisitId.Parameter("SiteVisitId")
                };

            var qm = Query<FieldQm<Guid>, SingleRecordWhereQp>(parameters,
                                                               DataExtensions.IdName,
                                                               "PlotMeasurement",
                                                               "Category = @Category AND SiteVisitId = @SiteVisitId").SingleOrDefault();
            return qm != null;
        }

        /// <summary>
        /// Returns null both when no SiteVisit row has this id and when the row exists but its
        /// ValidationRunDate is null; callers cannot tell these cases apart.
        /// </summary>
        public DateTime? LastValidationTime(Guid siteVisitId)
        {
            var parameters = new[] { siteVisitId.IdParameter() };

            var qm = Query<FieldQm<DateTime?>, SingleRecordWhereIdQp>(parameters,
                                                                      "ValidationRunDate",
                                                                      "SiteVisit",
                                                                      DataExtensions.IdName).SingleOrDefault();

            return qm == null ? null : qm.Value;
        }

        /// <summary>
        /// Loads one OcularLayer by id; Single throws unless exactly one row matches.
        /// </summary>
        public OcularLayerDomain OcularLayer(Guid layerId)
        {
            var parameters = new[] { layerId.IdParameter() };
            var entity = Query<OcularLayerEntity, SingleRecordAllFieldsWhereIdQp>(parameters,
                                                                                 "OcularLayer",
                                                                                 DataExtensions.IdName).Single();
            var domain = _Mapper.Map<OcularLayerDomain>(entity);
            return domain;
        }

        /// <summary>
        /// Returns the log assessments of one tree measurement ordered by LogNumber, so log 1 comes
        /// before log 2 in the mapped collection.
        /// </summary>
        public IEnumerable<LogAssessmentDomain> LogAssessments(Guid treeMeasurementId)
        {
            var parameters = new [] {treeMeasurementId.IdParameter()};
            var entities = Query<LogAssessmentQm, AllRecordsAllFieldsWhereIdOrderedQp>(parameters,
                                                                                       "LogAssessment",
                                                                                       "TreeMeasurementId",
                                                                                       "LogNumber");
            var domains = _Mapper.Map<ISelfTrackingCollection<LogAssessmentDomain>>(entities);
            return domains;
        }


        /// <summary>
        /// Reads the corners of one plot measurement ordered by Number, so the mapped corners keep
        /// that sequence.
        /// </summary>
        private ICollection<PlotCornerEntity> PlotCornerEntities(Guid plotMeasurementId)
        {
            var sparams = new[] {plotMeasurementId.IdParameter()};
            var rows = Query<PlotCornerEntity, AllRecordsAllFieldsWhereIdOrderedQp>(sparams,
                                                                                    "PlotCorner",
                                                                                    "PlotMeasurementId",
                                                                                    "Number");

            return rows;
        }

        /// <summary>
        /// Maps the ordered corner entities and converts them to the returned collection type.
        /// PlotClusterVms calls this once per cluster.
        /// </summary>
        public IIdSelfTrackingCollection<PlotCornerDomain> PlotCorners(Guid plotMeasurementId)
        {
            var reuslt = _Mapper.Map<ISelfTrackingCollection<PlotCornerDomain>>(PlotCornerEntities(plotMeasurementId))
                         .ToIdSelfTrackingCollection(false);
            return reuslt;
        }

        /// <summary>
        /// Builds domain objects by reading each row's columns by position. The query text must
        /// select exactly Id, TreeMeasurementId, LogNumber, IsLastLog, Grade, PercentSound, Length
        /// and Defects in that order; a different order fails the casts or fills the wrong
        /// properties.
        /// </summary>
        public IEnumerable<LogAssessmentDomain> LogAssessments(string qry)
        {
            var dbResults = SelectQuery(qry);
            var logAssessments = new List<LogAssessmentDomain>(dbResults.Count + 1);
            dbResults.ForEach(row =>
                                  {
                                      // The counter advances once per property initializer, which
                                      // run in written order, so the initializers must stay
                                      // aligned with the SELECT column order.
                                      var column = 0;
                                      // IsNew is false because these objects come from existing
                                      // rows. The first four columns are cast directly and must
                                      // not be DBNull. The last four pass through DbNullable, so
                                      // they can be null. Length is unboxed as float? and then
                                      // truncated toward zero, so 16.7 becomes 16.
                                      var logAssessment = new LogAssessmentDomain
                                          {
                                              IsNew = false,
                                              Id = (Guid)row[column++],
                                              TreeMeasurementId = (Guid)row[column++],
                                              LogNumber = (int)row[column++],
                                              IsLastLog = (bool)row[column++],
                                              Grade = (string)row[column++].DbNullable(),
                                              PercentSound = (int?)row[column++].DbNullable(),
                                              Length = (int?)(float?)row[column++].DbNullable(),
                                              Defects = (string)row[column++].DbNullable()
                                          };
                                      logAssessments.Add(logAssessment);
                                  });

            return logAssessments;
        }

        /// <summary>
        /// Loads every log assessment, ordered by tree measurement and then log number, with the
        /// column list the string overload expects.
        /// </summary>
        public IEnumerable<LogAssessmentDomain> LogAssessments()
        {
            return LogAssessments(@"SELECT Id,TreeMeasurementId,LogNumber,IsLastLog,Grade,PercentSound,Length,Defects
        FROM LogAssessment ORDER BY TreeMeasurementId, LogNumber");
        }

        /// <summary>
        /// Returns the plot clusters of a site visit. Rows whose Category is not a tree plot
        /// category are filtered out in memory. The rest are sorted by MeasurementType and then
        /// PlotNumber before mapping, so the view-model collection keeps that order.
        /// </summary>
        public IIdSelfTrackingCollection<PlotClusterVm> PlotClusterVms(Guid siteVisitId)
        {
            var parameters = new [] { siteVisitId.IdParameter() };
            var qms = Query<PlotClusterQm, PlotClusterQp>(parameters);
            var orderd = qms.Where(qm => qm.Category.IsTreePlotCategory())
                            .OrderBy(qm => qm.MeasurementType)
                            .ThenBy(qm => qm.PlotNumber).ToList();
            var vms = _Mapper.Map<IIdSelfTrackingCollection<PlotClusterVm>>(orderd);
            // Each cluster triggers its own corner query, so n clusters cost n extra round trips.
            vms.ForEach(pc => pc.PlotCorners = PlotCorners(pc.Id));
            // ResetTracking runs only after the corners are assigned, so any tracking state the
            // assignment produced is cleared together with that of the mapping.
            vms.ResetTracking();
            return vms;
        }

        /// <summary>
        /// Delegates the lookup to PlotMeasurementEntity, which can return null. In that case the
        /// mapped domain is also left unreset and returned as null, and the debug log records
        /// FAILED instead of Succeeded.
        /// </summary>
        public PlotMeasurementDomain PlotMeasurement(bool fillChildren,
                                                  bool fillGraph,
                                                  bool hasCycles,
                                                  PlotMeasurementType plotMeasurementType,
                                                  Guid siteVisitId,
                                                  int? plotNumber)
        {
            var entity = PlotMeasurementEntity(fillChildren,
                                               fillGraph,
                                               hasCycles,
                                               plotMeasurementType,
                                               siteVisitId,
                                               plotNumber);
            var domain = _Mapper.Map<PlotMeasurementDomain>(entity);
            if (domain != null) domain.ResetTracking();
            Log.Debug(string.Format("DomainRepository request for PlotMeasurement {0} plot# {1} visit:{2} {3}.",
                                    plotMeasurementType,
                                    plotNumber,
                                    siteVisitId,
                                    entity == null ? "FAILED" : "Succeeded"));
            return domain;
        }

        /// <summary>
        /// Matches on PlotId with Single, so it throws when the plot has no measurement or more
        /// than one. It does not pick the earliest of several.
        /// </summary>
        public PlotMeasurementDomain FirstPlotMeasurement(Guid plotId)
        {
            var parameters = new [] { plotId.Parameter("PlotId") };
            var entity = Query<PlotMeasurementEntity, SingleRecordAllFieldsWhereQp>(parameters, 
                                                                                    "PlotMeasurement",
                                                                                    "PlotId = @PlotId").Single();
            var domain = _Mapper.Map<PlotMeasurementDomain>(entity);
            if (domain != null) domain.ResetTracking();
            return domain;
        }

        /// <summary>
        /// Loads one plot measurement by its own id. Single throws unless exactly one row matches,
        /// and tracking is reset so the result starts unchanged.
        /// </summary>
        public PlotMeasurementDomain PlotMeasurement(Guid plotMeasurementId)
        {
            var parameters = new [] { plotMeasurementId.IdParameter() };

            var entity = Query<PlotMeasurementEntity, SingleRecordAllFieldsWhereIdQp>(parameters, 
                                                                                      "PlotMeasurement",
                                                                                      DataExtensions.IdName).Single();
            var domain = _Mapper.Map<PlotMeasurementDomain>(entity);
            if (domain != null) domain.ResetTracking();
            return domain;
        }

        /// <summary>
        /// With plotNumber null, any measurement of that category in the visit counts. Otherwise
        /// the row must also carry that plot number. Example: category C, visit V, plotNumber 3
        /// matches only rows with PlotNumber 3, and as elsewhere, more than one match makes
        /// SingleOrDefault throw.
        /// </summary>
        public bool TreePlotMeasurementExists(PlotCategory  plotCategory,
                                              Guid siteVisitId,
                                              int? plotNumber)
        {
            var measurementExists = plotNumber == null 
                                    ? HasPlotCategoryType(plotCategory,
                                                          siteVisitId) 
                                    : Query<FieldQm<Guid>, SingleRecordWhereQp>(
                                          new[]
                                              {
                                                  plotCategory.Parameter("PlotCategory"),
                                                  siteVisitId.Parameter("SiteVisitId"),
                                                  plotNumber.Value.Parameter("PlotNumber")
                                              },
                                          DataExtensions.IdName,
                                          "PlotMeasurement",
                                          "Category = @PlotCategory AND SiteVisitId = @SiteVisitId AND PlotNumber = @PlotNumber")
                                        .SingleOrDefault() != null;
            return measurementExists;
        }

        /// <summary>
        /// Returns the Number of the Plot row with this id; Single throws when the id is unknown.
        /// </summary>
        public int PlotNumber(Guid plotId)
        {
            var parameters = new [] {plotId.IdParameter()};
            var qm = Query<FieldQm<int>, SingleRecordWhereIdQp>(parameters, "Number", "Plot", DataExtensions.IdName).Single();
            return qm.Value;
        }

        /// <summary>
        /// Returns the distinct plot numbers in a category, ordered by the query. Plots without a
        /// number are skipped, and the result stays deferred until enumerated.
        /// </summary>
        public IEnumerable<int> PlotNumbers(PlotCategory category)
        {
            var parameters = new SqlCeParameter[] { category.Parameter("Category") };
            var qms = Query<FieldQm<int?>, AllRecordsDistinctFieldWhereOrderedQp>(parameters,
                                                                                "Number",
                                                                                "Plot",
                                                                                "Category = @Category");
            var plotNumbers = qms.Select(x => x.Value).Where(x => x.HasValue).Select(x => x.Value);
            return plotNumbers;
        }

        /// <summary>
        /// Loads every Plot row, maps them and resets tracking. Each read of the property queries
        /// the whole table again.
        /// </summary>
        public IEnumerable<PlotDomain> Plots
        {
            get
            {
                var list = Query<PlotEntity, AllRecordsAllFieldsQp>("Plot").ToList();
                var plotDomains = _Mapper.Map<ISelfTrackingCollection<PlotDomain>>(list);
                plotDomains.ResetTracking();
                return plotDomains;
            }
        }
        #endregion
    }
}
