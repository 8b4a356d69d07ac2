using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Site;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace SYDAFEN.Common.Data.Repository
{
    /// <summary>
    /// CRUD and query for the IDomainRepository entity along with other DomainRepository specific entities. Also has the ValidationSchedule and attribute graph assembly specific to
    /// DomainRepository; among other mapping CRUD and query
    /// </summary>
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        #region Other

        /// <summary>
        /// Determines if a plot measurement type has been measured for a particular site visit
        /// </summary>
        /// <param name="plotMeasurementType">The plot measurement type</param>
        /// <param name="siteVisitId">The site visit identifier</param>
        /// <returns>True if the plot measurement type has been measured, false if not</returns>
        public bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType, Guid siteVisitId)
        {
            // The check only needs to know whether a row exists, so it selects just the Id.
            // SingleOrDefault throws if the site visit has more than one measurement of this type.
            var ceParameters = new[] { plotMeasurementType.Parameter("MeasurementType"), siteVisitId.Parameter("SiteVisitId") };

            return Query<FieldQm<Guid>, SingleRecordWhereQp>(ceParameters, new[] { DataExtensions.IdName, "PlotMeasurement", "MeasurementType = @MeasurementType AND SiteVisitId = @SiteVisitId" }).SingleOrDefault() != null;
        }

        /// <summary>
        /// Determines if a plot category type has been measured for a particular site visit
        /// </summary>
        /// <param name="plotCategory">The plot category</param>
        /// <param name="siteVisitId">The site visit identifier</param>
        /// <returns>True if the plot category type has been measured, false if not</returns>
        public bool HasPlotCategoryType(PlotCategory plotCategory, Guid siteVisitId)
        {
            var ceParameters = new[] { plotCategory.Parameter("Category"), siteVisitId.Parameter("SiteVisitId") };

            // SingleOrDefault throws when the visit holds more than one measurement of this
            // category.
            return Query<FieldQm<Guid>, SingleRecordWhereQp>(ceParameters, new[] { DataExtensions.IdName, "PlotMeasurement", "Category = @Category AND SiteVisitId = @SiteVisitId"}).SingleOrDefault() != null;
        }

        /// <summary>
        /// Get the last data validating time for a site visit
        /// </summary>
        /// <param name="siteVisitId">The site visit identifier</param>
        /// <returns>Datetime for the last data validation time or null if never validated</returns>
        public DateTime? LastValidationTime(Guid siteVisitId)
        {
            var qm = Query<FieldQm<DateTime?>, SingleRecordWhereIdQp>(new[] { siteVisitId.IdParameter() },
                new[] { "ValidationRunDate", "SiteVisit", DataExtensions.IdName }).SingleOrDefault();

            // A missing visit row and a visit that was never validated both come back as null.
            return qm == null ? null : qm.Value;
        }
        /// <summary>
        /// Get an ocular layer for the layer identifier.
        /// </summary>
        /// <param name="layerId">The layer identifier.</param>
        /// <returns>An ocular layer for the layer identifier.</returns>
        public OcularLayer OcularLayer(Guid layerId)
        {
            // Single throws when no layer has this Id.
            var e = Query<Entity.OcularLayer, SingleRecordAllFieldsWhereIdQp>(new[] { layerId.IdParameter() }, new[] { "OcularLayer", DataExtensions.IdName }).Single();

            return _Mapper.Map<OcularLayer>(e);
        }

        /// <summary>
        /// Gets the log assessments for a single tree measurement.  The assessments are returned with increasing log number where log number zero is the butt.
        /// </summary>
        /// <param name="treeMeasurementId">The tree measurement identifier</param>
        /// <returns>A sorted list of log assessments; or an empty list if none are found</returns>
        public IEnumerable<LogAssessment> LogAssessments(Guid treeMeasurementId)
        {
            // Ordering by LogNumber puts the butt log, number zero, first.
            var qms = Query<LogAssessmentQm, AllRecordsAllFieldsWhereIdOrderedQp>(new[] { treeMeasurementId.IdParameter() }, new[] { "LogAssessment", "TreeMeasurementId", "LogNumber" });

            return _Mapper.Map<ISelfTrackingCollection<LogAssessment>>(qms);
        }

        /// <summary>
        /// Gets all efficiently, but not all details, plot corner entities for a plot measurement
        /// </summary>
        /// <param name="plotMeasurementId">The plot measurement identifier</param>
        /// <returns>A list of plot corner entities in the order of measured (taged) corner points</returns>
        private ICollection<SYDAFEN.Common.Data.Entity.PlotCorner> PlotCornerEntities(Guid plotMeasurementId)
        {
            return Query<Entity.PlotCorner, AllRecordsAllFieldsWhereIdOrderedQp>(new[] { plotMeasurementId.IdParameter() }, new[] { "PlotCorner", "PlotMeasurementId", "Number" });
        }

        /// <summary>
        /// Gets all efficiently, but not all details, plot corner domains for a plot measurement
        /// </summary>
        /// <param name="plotMeasurementId">The plot measurement identifier</param>
        /// <returns>A list of plot corner domains in the order of measured (taged) corner points</returns>
        public IIdSelfTrackingCollection<PlotCorner> PlotCorners(Guid plotMeasurementId)
        {
            // The collection is built with false passed to ToIdSelfTrackingCollection, and the
            // corners come back in ascending corner Number order.
            return _Mapper.Map<ISelfTrackingCollection<PlotCorner>>(PlotCornerEntities(plotMeasurementId)).ToIdSelfTrackingCollection(false);
        }

        /// <summary>
        /// Gets an enumerable collection of log assessments from a query string. The select fields should be in this order:
        /// Id, TreeMeasurementId, LogNumber, IsLastLog, Grade, PercentSound, Length, Defects.
        /// </summary>
        /// <param name="qry">The query string</param>
        /// <returns>An enumerable collection of LogAssessments</returns>
        public IEnumerable<LogAssessment> LogAssessments(string qry)
        {
            var selectQueryReturn = SelectQuery(qry);

            // The capacity is one more than the number of rows, so the list never has to grow
            // while rows are added.
            var logAssessments = new List<LogAssessment>(selectQueryReturn.Count + 1);

            // Each row's columns are read by position, so the query passed in must select exactly
            // Id, TreeMeasurementId, LogNumber, IsLastLog, Grade, PercentSound, Length, Defects in
            // that order; a reordered or missing column throws an InvalidCastException or reads
            // the wrong field.
            selectQueryReturn.ForEach(row =>
            {
                int i = 0;
                var logAssessment = new LogAssessment
                {
                    IsNew = false,
                    Id = (Guid)row[i++],
                    TreeMeasurementId = (Guid)row[i++],
                    LogNumber = (int)row[i++],
                    IsLastLog = (bool)row[i++],
                    Grade = (string)row[i++].DbNullable(),
                    PercentSound = (int?)row[i++].DbNullable(),
                    Length = (int?)(float?)row[i++].DbNullable(),
                    Defects = (string)row[i++].DbNullable()
                };

                logAssessments.Add(logAssessment);
            });
            return logAssessments;
        }

        /// <summary>
        /// Gets all the log assessments.  This is intensive and will impact performance, cache if possible. Specific analysis
        /// implementations should implement their own to cache log graphs for their specific analysis needs.
        /// </summary>
        /// <returns>
        /// All log assessments.
        /// </returns>
        public IEnumerable<LogAssessment> LogAssessments()
        {
            return
                LogAssessments("SELECT Id,TreeMeasurementId,LogNumber,IsLastLog,Grade,PercentSound,Length,Defects" +
                        "\r\n        FROM LogAssessment ORDER BY TreeMeasurementId, LogNumber");
        }
        
        public IIdSelfTrackingCollection<PlotClusterVm> PlotClusterVms(Guid siteVisitId)
        {
            var qms = Query<PlotClusterQm, PlotClusterQp>(new[] { siteVisitId.IdParameter() });

            // Only tree plot categories are kept, ordered first by measurement type and then by
            // plot number, which sets the order of the clusters the caller sees.
            var list = qms.Where(qm => qm.Category.IsTreePlotCategory()).OrderBy(qm => qm.MeasurementType).ThenBy(qm => qm.PlotNumber).ToList();

            var vms = _Mapper.Map<IIdSelfTrackingCollection<PlotClusterVm>>(list);

            // Corners are loaded with one query per cluster, so the number of queries grows with
            // the number of clusters.
            vms.ForEach(pc =>
            {
                pc.PlotCorners = PlotCorners(pc.Id);
            });

            // Tracking is reset after the corners are attached, so that loading them does not
            // count as a user change.
            vms.ResetTracking();

            return vms;
        }

        /// <summary>
        /// Gets a single plot measurement domain.
        /// </summary>
        /// <param name="fillChildren">Set to true to fill all the children.</param>
        /// <param name="fillGraph">Set to true to fill the children, grand children, great grand children, etc.</param>
        /// <param name="hasCycles">Used to avoid infinite looping over parents and children if the children children point back to the parents.</param>
        /// <param name="plotMeasurementType">Set to the PlotMeasurementType of the plot measurement you want</param>
        /// <param name="siteVisitId">Set to the SiteVisitId of the plot measurement you want</param>
        /// <param name="plotNumber">Set to the PlotNumber of the plot measurement you want</param>
        /// <returns>A plot measurement</returns>
        public PlotMeasurement PlotMeasurement(bool fillChildren, bool fillGraph, bool hasCycles, PlotMeasurementType plotMeasurementType, Guid siteVisitId, int? plotNumber)
        {
            var e = PlotMeasurementEntity(fillChildren, fillGraph, hasCycles, plotMeasurementType, siteVisitId, plotNumber);
            var plotMeasurement = _Mapper.Map<PlotMeasurement>(e);
            // The mapper may return null when no entity was found, so tracking is reset only on an
            // actual result.
            if (plotMeasurement != null) plotMeasurement.ResetTracking();
            // The log line records FAILED when no entity was found, and the null result is still
            // returned to the caller.
            Log.Debug(string.Format("DomainRepository request for PlotMeasurement {0} plot# {1} visit:{2} {3}.", plotMeasurementType, plotNumber, siteVisitId, e == null ? "FAILED" : "Succeeded"));
            return plotMeasurement;
        }

        /// <summary>
        /// Gets the first created plot measurement.
        /// </summary>
        /// <param name="plotId">The plot identifier.</param>
        /// <returns>The earliest created plot measurement for the plot.</returns>
        public PlotMeasurement FirstPlotMeasurement(Guid plotId)
        {
            // Single throws when the plot has no measurement; the query provider decides which
            // record it returns when there are several.
            var e = Query<Entity.PlotMeasurement, SingleRecordAllFieldsWhereQp>(new[] { plotId.Parameter("PlotId") }, new[] { "PlotMeasurement", "PlotId = @PlotId" }).Single();

            var plotMeasurement = _Mapper.Map<PlotMeasurement>(e);

            if (plotMeasurement != null) plotMeasurement.ResetTracking();

            return plotMeasurement;
        }

        public PlotMeasurement PlotMeasurement(Guid plotMeasurementId)
        {
            // Null when there is no plot measurement with this Id (e.g. a plot cluster not yet saved).
            var e = Query<Entity.PlotMeasurement, SingleRecordAllFieldsWhereIdQp>(new[] {plotMeasurementId.IdParameter()}, new[] {"PlotMeasurement", DataExtensions.IdName}).SingleOrDefault();
            var plotMeasurement = _Mapper.Map<PlotMeasurement>(e);

            if (plotMeasurement != null) plotMeasurement.ResetTracking();

            return plotMeasurement;
        }

        /// <summary>
        /// Determines if a tree plot measurement exists:  If a plot number is provided, does the plot measurement exist; if no plot number is provided
        /// does the plot measurement type exist
        /// </summary>
        /// <param name="plotCategory">The type of plot category to search for</param>
        /// <param name="siteVisitId">The site visit identifier</param>
        /// <param name="plotNumber">The plot number to search for; null if not searching for a specific plot number</param>
        /// <returns>True if the plot measurement exists, false if not</returns>
        public bool TreePlotMeasurementExists(PlotCategory plotCategory, Guid siteVisitId, int? plotNumber)
        {
            // A null plot number widens the check to whether any plot of this category was
            // measured on the visit.
            if (plotNumber == null)
            {
                return HasPlotCategoryType(plotCategory, siteVisitId);
            }

            var ceParameters = new[] { plotCategory.Parameter("PlotCategory"), siteVisitId.Parameter("SiteVisitId"), plotNumber.Value.Parameter("PlotNumber") };

            // The query parameter is named PlotCategory here but matches the same Category column
            // that HasPlotCategoryType uses.
            var result = Query<FieldQm<Guid>, SingleRecordWhereQp>(ceParameters, new[] { DataExtensions.IdName, "PlotMeasurement", "Category = @PlotCategory AND SiteVisitId = @SiteVisitId AND PlotNumber = @PlotNumber" }).SingleOrDefault();

            return result != null;
        }

        /// <summary>
        /// Gets the plot number for a given plot identifier
        /// </summary>
        /// <param name="plotId">The plot identifier</param>
        /// <returns>The plot number</returns>
        public int PlotNumber(Guid plotId)
        {
            // Single throws when no plot has this Id.
            return Query<FieldQm<int>, SingleRecordWhereIdQp>(new []{plotId.IdParameter()}, new [] { "Number", "Plot", DataExtensions.IdName}).Single().Value;
        }

        /// <summary>
        /// Gets an enumeration of plot numbers for plots of a certain category
        /// </summary>
        /// <param name="category">The plot category</param>
        /// <returns>An enumeration of plot numbers</returns>
        public IEnumerable<int> PlotNumbers(PlotCategory category)
        {
            var qms = Query<FieldQm<int?>, AllRecordsDistinctFieldWhereOrderedQp>(new[]{category.Parameter("Category")}, new[] { "Number", "Plot", "Category = @Category"});

            // Plots with a null number are dropped, so the result holds only the plot numbers that
            // are actually set.
            return qms.Select(x => x.Value).Where(x => x != null).Select(x => x.Value);
        }

        /// <summary>
        /// Gets the plots enumeration.
        /// </summary>
        /// <value>
        /// The plots.
        /// </value>
        public IEnumerable<Domain.Data.Plot> Plots
        {
            get
            {
                var entities = Query<Entity.Plot, AllRecordsAllFieldsQp>(new[] { "Plot" }).ToList();

                var plots = _Mapper.Map<ISelfTrackingCollection<Domain.Data.Plot>>(entities);

                plots.ResetTracking();

                return plots;
            }
        }

        /// <summary>
        /// Gets a range measurement entity.
        /// </summary>
        /// <param name="plotMeasurementId">The plot measurement identifier.</param>
        /// <returns>A range measurement for a plot measurement.</returns>
        public RangeMeasurement RangeMeasurement(Guid plotMeasurementId)
        {
            // SingleOrDefault gives null when the plot measurement has no range measurement, and
            // it throws when there are several.
            var rangeMeasurement = RangeMeasurementEntities(true, true, false, plotMeasurementId).SingleOrDefault();

            return _Mapper.Map<RangeMeasurement>(rangeMeasurement);
        }

        /// <summary>
        /// Gets the range micro plot data container for a range measurement.
        /// </summary>
        /// <param name="rangeMeasurementId">The range measurement identifier.</param>
        /// <returns>A range micro plot container data structure.</returns>
        public IIdSelfTrackingCollection<Domain.Data.RangeMicroPlot> RangeMicroPlots(Guid rangeMeasurementId)
        {
            var entities = RangeMicroPlotEntities(true, true, false, rangeMeasurementId);
            var domain = _Mapper.Map<IIdSelfTrackingCollection<Domain.Data.RangeMicroPlot>>(entities);
            domain.ResetTracking();
            return domain;
        }

        /// <summary>
        /// Save the site to the domain repository. Performs a full repository save also as minimizes code complexity.
        /// Handles database inserts and updates.
        /// </summary>
        /// <param name="site">The site.</param>
        public void Save(Domain.Data.Site site)
        {
            // Break circular references as the mapping may not be smart enough.
            site.SiteVisits.ForEach(sv => { sv.Site = null; });
            // Each crew member is given the owning site's Id so that the rows saved with the site
            // point at it.
            site.CrewMembers.ForEach(cm => { cm.SiteId = site.Id; });

            var entity = _Mapper.Map<Data.Entity.Site>(site);
            // Plot measurement locations are inserted before the site entity itself, which lets
            // the site graph refer to locations that already exist.
            entity.SiteVisits.SelectMany(sv => sv.PlotMeasurements).Select(pm => pm.Location).Where(location => location != null).ForEach(location =>
            {
                Insert(location, true);
            });
            Insert(entity, true);
        }

        /// <summary>
        /// Saves the specified site visit.
        /// </summary>
        /// <param name="siteVisit">The site visit.</param>
        public bool Save(Domain.Data.SiteVisit siteVisit)
        {
            try
            {
                var e = _Mapper.Map<Data.Entity.SiteVisit>(siteVisit);

                Insert(e, true);

                // Here the locations are inserted after the visit, the opposite order from saving
                // a whole site.
                e.PlotMeasurements.Select(pm => pm.Location).Where(location => location != null).ForEach(location =>
                {
                    Insert(location, true);
                });
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the plot measurement.
        /// </summary>
        /// <param name="plotMeasurement">The plot measurement.</param>
        /// <returns>
        /// true if successful, false otherwise
        /// </returns>
        public bool Save(PlotMeasurement plotMeasurement)
        {
            try
            {
                var e = _Mapper.Map<Data.Entity.PlotMeasurement>(plotMeasurement);
                Insert(e, true);
                if (e.Location != null)
                    Insert(e.Location, true);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the specified VRI assessment.
        /// </summary>
        /// <param name="vriHeaderVm">The VRI header.</param>
        public bool Save(VriHeaderVm vriHeaderVm)
        {
            // The start date is normalised to a nullable date before saving so that the stored
            // value carries the same form the view model uses.
            vriHeaderVm.StartDate = vriHeaderVm.StartDate.ToNullableDate();

            // Crew member responsibilities are saved first, and the header is saved only if they
            // succeed, because the && short-circuits; a failed responsibility save leaves the
            // header unsaved and returns false.
            var status = Save(vriHeaderVm.CrewMemberResponsibilities) && base.Save(vriHeaderVm);

            // Tracking is turned off around the second date normalisation so that putting the
            // value back into the view model does not mark it dirty again after the save.
            vriHeaderVm.TrackingOff();

            vriHeaderVm.StartDate = vriHeaderVm.StartDate.ToNullableDate();

            vriHeaderVm.TrackingOn();

            return status;
        }

        /// <summary>
        /// Set the date and time of the last data validation
        /// </summary>
        /// <param name="siteVisitId">The site visit identifier</param>
        /// <param name="lastValidationTime">The validation time</param>
        public void SetLastValidationTime(Guid siteVisitId, DateTime? lastValidationTime)
        {
            // Passing a null time clears the recorded validation date for the visit.
            Update(new[] { lastValidationTime.Parameter("ValidationRunDate"), siteVisitId.IdParameter() },
                new[] { "SiteVisit", DataExtensions.IdName });
        }

        /// <summary>
        /// Gets a site with only the site and the site visit data.  Normally used for editing the site visit comments.
        /// That is the activity it is used in resulting in the site visit being infrequently required for the client.
        /// </summary>
        /// <param name="siteVisitId">The site visit database identifier.</param>
        /// <returns>
        /// The site with its ChildVisits collection having one site visit, the one requested.
        /// </returns>
        public Site SiteWithSiteVisitForComments(Guid siteVisitId)
        {
            // Single expects the database to hold exactly one site, and any other count throws;
            // only the requested visit is attached to it.
            var e = Query<Data.Entity.Site, SingleRecordAllFieldsQp>(new [] { "Site" }).Single();
            e.SiteVisits.Add(SiteVisitForCommentsEntity(siteVisitId));
            return _Mapper.Map<Domain.Data.Site>(e);
        }

        public IEnumerable<string> DocumentPaths
        {
            get
            {
                // This returns the stored FileName of every Document row, with no filter applied.
                return Query<FieldQm<string>, QueryProvider>("FileName", "Document").Select(qm => qm.Value);
            }
        }

        #endregion Other
    }
}
