/*
 * Reads and writes site-level field data in a SQL Server CE database: the site, its visits, plot
 * and range measurements, calibration calls, small woody debris, soil features and some view
 * models. Reads query entities through the query-parameter types, optionally attach child
 * collections, then map entities to domain models or view models with _Mapper. Writes map models
 * back to entities and insert them, with locations hanging off plot measurements inserted by
 * separate calls. The status property reads and writes the visit held in _DataGlobal.SiteVisitId,
 * so that value must be set first. Calls that end in Single throw unless their query yields
 * exactly one record.
 */
using System;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Site;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ORM.Extension;
using System.Collections.Generic;
using SiteEntity = SYDAFEN.Common.Data.Entity.Site;
using LocationEntity = SYDAFEN.Common.Data.Entity.Location;
using SiteVisitEntity = SYDAFEN.Common.Data.Entity.SiteVisit;
using PlotMeasurementEntity = SYDAFEN.Common.Data.Entity.PlotMeasurement;
using RangeMicroPlotEntity = SYDAFEN.Common.Data.Entity.RangeMicroPlot;
using CalibrationCallEntity = SYDAFEN.Common.Data.Entity.CalibrationCall;
using SmallWoodyDebrisMeasurementEntity = SYDAFEN.Common.Data.Entity.SmallWoodyDebrisMeasurement;
using SoilFeatureAssessmentEntity = SYDAFEN.Common.Data.Entity.SoilFeatureAssessment;

namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        /// <summary>
        /// Loads the range measurement of one plot measurement with children and graph but no
        /// back-references; SingleOrDefault gives null when there is none and throws when there are
        /// several.
        /// </summary>
        public RangeMeasurement RangeMeasurement(Guid plotMeasurementId)
        {
            var rangeMeasurementEntity = RangeMeasurementEntities(true, true, false, plotMeasurementId).SingleOrDefault();
            RangeMeasurement rangeMeasurement = _Mapper.Map<RangeMeasurement>(rangeMeasurementEntity);
            return rangeMeasurement;
        }

        /// <summary>
        /// Tracking is reset after mapping, so later tracking starts from the state just loaded.
        /// </summary>
        public IIdSelfTrackingCollection<RangeMicroPlot> RangeMicroPlots(Guid rangeMeasurementId)
        {
            ICollection<RangeMicroPlotEntity> rangeMicroPlotEntities = RangeMicroPlotEntities(true, true, false, rangeMeasurementId);
            IIdSelfTrackingCollection<RangeMicroPlot> rangeMicroPlot = _Mapper.Map<IIdSelfTrackingCollection<RangeMicroPlot>>(rangeMicroPlotEntities);
            ((ISelfTracking)rangeMicroPlot).ResetTracking();
            return rangeMicroPlot;
        }

        public void Save(Site site)
        {
            // This changes the caller's object: after the call every visit of the passed site has
            // a null Site.
            site.SiteVisits.ForEach(sv => sv.Site = null); // to avoid circular reference
            // Crew members are stamped with the site id before mapping, so their entities carry
            // the site's key.
            site.CrewMembers.ForEach(cm => cm.SiteId = site.Id);

            SiteEntity siteEntity = _Mapper.Map<SiteEntity>(site);

            // Collects the location of every plot measurement across all visits and skips
            // measurements without one; these are inserted before the site entity itself.
            IEnumerable<LocationEntity> locationEntities =
                from sv in siteEntity.SiteVisits
                from pm in sv.PlotMeasurements
                let location = pm.Location
                where location != null
                select location;
            locationEntities.ForEach(location => Insert(location, true));

            Insert(siteEntity, true);
        }

        /// <summary>
        /// Any exception is swallowed and reported as false. The visit is inserted before its
        /// locations, and nothing here undoes the visit insert if a later location insert fails.
        /// </summary>
        public bool Save(SiteVisit siteVisit)
        {
            try
            {
                SiteVisitEntity siteVisitEntity = _Mapper.Map<SiteVisitEntity>(siteVisit);
                Insert(siteVisitEntity, true);
                IEnumerable<LocationEntity> locationEntities =
                    from pm in siteVisitEntity.PlotMeasurements
                    let location = pm.Location
                    where location != null
                    select location;
                locationEntities.ForEach(location => Insert(location, true));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same pattern for a single plot measurement: insert the measurement, then its location if
        /// present, and return false on any exception.
        /// </summary>
        public bool Save(PlotMeasurement plotMeasurement)
        {
            try
            {
                PlotMeasurementEntity plotMeasurementEntity = _Mapper.Map<PlotMeasurementEntity>(plotMeasurement);
                Insert(plotMeasurementEntity, true);
                if (plotMeasurementEntity.Location != null)
                {
                    Insert(plotMeasurementEntity.Location, true);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Crew responsibilities are saved first. Because of the short-circuit &amp;&amp;, the
        /// header itself is not saved when they fail. StartDate is normalised before the save, then
        /// normalised again with tracking switched off, so the second assignment is not recorded as
        /// a change.
        /// </summary>
        public bool Save(VriHeaderVm vriHeaderVm)
        {
            vriHeaderVm.StartDate = vriHeaderVm.StartDate.ToNullableDate();
            bool both = Save<CrewMemberResponsibilityVm>(vriHeaderVm.CrewMemberResponsibilities) && base.Save((ISelfTracking)vriHeaderVm);
            vriHeaderVm.TrackingOff();
            vriHeaderVm.StartDate = vriHeaderVm.StartDate.ToNullableDate();
            vriHeaderVm.TrackingOn();
            return both;
        }

        /// <summary>
        /// Updates the ValidationRunDate column of the SiteVisit row whose id matches.
        /// </summary>
        public void SetLastValidationTime(Guid siteVisitId, DateTime? lastValidationTime)
        {
            SqlCeParameter[] parameters =
            {
                lastValidationTime.Parameter("ValidationRunDate"),
                siteVisitId.IdParameter()
            };
            Update(parameters, "SiteVisit", DataExtensions.IdName);
        }

        /// <summary>
        /// Loads the single Site row and adds the comments-oriented entity of the requested visit
        /// to its visit collection before mapping.
        /// </summary>
        public Site SiteWithSiteVisitForComments(Guid siteVisitId)
        {
            SiteEntity siteEntity = this.Query<SiteEntity, SingleRecordAllFieldsQp>("Site").Single();
            siteEntity.SiteVisits.Add(SiteVisitForCommentsEntity(siteVisitId));
            Site site = _Mapper.Map<Site>(siteEntity);
            return site;
        }

        /// <summary>
        /// Builds the site graph. fillChildren or fillGraph loads the direct children, passing
        /// false as the first flag and fillGraph deeper down. hasCycles additionally sets the
        /// back-references from children to parents.
        /// </summary>
        public Site Site(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            SiteEntity siteEntity = this.Query<SiteEntity, SingleRecordAllFieldsQp>("Site").Single();

            if (fillChildren || fillGraph)
            {
                // The location is looked up through the site's LocationId.
                siteEntity.Location = LocationEntity(false, fillGraph, hasCycles, siteEntity.LocationId);
                siteEntity.CrewMembers = CrewMemberEntities(false, fillGraph, hasCycles);
                siteEntity.Plots = PlotEntities(false, fillGraph, hasCycles);
                siteEntity.SiteVisits = SiteVisitEntities(false, fillGraph, hasCycles);
                siteEntity.TrackLogs = TrackLogEntities(false, fillGraph, hasCycles);

                if (hasCycles)
                {
                    if (siteEntity.Location != null)
                    {
                        siteEntity.Location.Sites.Add(siteEntity);
                    }

                    siteEntity.AccessNotes.ForEach(item => item.Site = siteEntity);
                    siteEntity.CrewMembers.ForEach(item => item.Site = siteEntity);
                    // Each responsibility whose SiteVisitId equals a loaded visit's Id gets that
                    // visit assigned. ToList forces the lazy Join to run, since the assignment
                    // happens only while the result is enumerated.
                    siteEntity.CrewMembers
                        .SelectMany(crewMember => crewMember.Responsibilities)
                        .Join(siteEntity.SiteVisits,
                            crewMemberResponsibility => crewMemberResponsibility.SiteVisitId,
                            siteVisit => siteVisit.Id,
                            (crewMemberResponsibility, siteVisit) =>
                            {
                                crewMemberResponsibility.SiteVisit = siteVisit;
                                return crewMemberResponsibility;
                            })
                        .ToList();
                    siteEntity.Plots.ForEach(item => item.Site = siteEntity);
                    // Plot.Id is cast to Guid? to match the nullable PlotId. Enumerable.Join skips
                    // null keys, so measurements with no PlotId get no Plot. ToList again forces
                    // the side effect.
                    siteEntity.Plots
                        .Join(siteEntity.SiteVisits
                                .SelectMany(siteVisit => siteVisit.PlotMeasurements),
                            plot => (Guid?)plot.Id,
                            plotMeasurement => plotMeasurement.PlotId,
                            (plot, plotMeasurement) =>
                            {
                                plotMeasurement.Plot = plot;
                                return plotMeasurement;
                            })
                        .ToList();
                    siteEntity.SiteVisits.ForEach(item => item.Site = siteEntity);
                    siteEntity.TrackLogs.ForEach(item => item.Site = siteEntity);
                }
            }

            Site site = _Mapper.Map<Site>(siteEntity);
            return site;
        }

        public int SiteIdentifier
        {
            get
            {
                // Reads the SiteIdentifier column from the single Site record.
                int siteIdentifier = this.Query<FieldQm<int>, SingleRecordQp>("SiteIdentifier", "Site").Single().Value;
                return siteIdentifier;
            }
        }

        public SiteNavigationVm SiteNavigationVm(Guid siteVisitId)
        {
            SqlCeParameter[] parameters = { siteVisitId.IdParameter() };
            // Zero rows give null. SingleOrDefault throws when more than one row matches.
            List<SiteNavigationVmQm> siteNavigationQms = this.Query<SiteNavigationVmQm, SiteNavigationVmQp>(parameters).ToList();
            SiteNavigationVm siteNavigation = siteNavigationQms.Any() ?
                _Mapper.Map<SiteNavigationVm>(siteNavigationQms.SingleOrDefault()) : null;
            return siteNavigation;
        }

        public CalibrationCall SiteVisitCalibrationCall(Guid siteVisitId)
        {
            CalibrationCallEntity callCalibrationEntity = CalibrationCallEntities(true, true, false, siteVisitId).SingleOrDefault();
            CalibrationCall callCalibration = _Mapper.Map<CalibrationCall>(callCalibrationEntity);
            return callCalibration;
        }

        /// <summary>
        /// A null id returns an empty string without querying. Otherwise Single throws when no
        /// SiteVisit row has that id.
        /// </summary>
        public string SiteVisitComments(Guid? siteVisitId)
        {
            string comments = string.Empty;

            if (siteVisitId != null)
            {
                SqlCeParameter[] parameters = { siteVisitId.IdParameter() };
                string[] names = { "Comments", "SiteVisit", DataExtensions.IdName };
                comments = this.Query<FieldQm<string>, SingleRecordWhereIdQp>(parameters, names).Single().Value;
            }

            return comments;
        }

        public IEnumerable<Guid> SiteVisitIds
        {
            get
            {
                // Reuses the SiteVisits property, so the ids come out in descending visit Number
                // order. Every visit is fully mapped just to read its Id.
                List<Guid> siteVisitIds = SiteVisits.Select(s => s.Id).ToList();
                return siteVisitIds;
            }
        }

        public string SiteVisitStatus
        {
            get
            {
                // .Value throws InvalidOperationException when no current site visit id is set.
                // The setter below has the same precondition.
                SqlCeParameter[] parameters = { _DataGlobal.SiteVisitId.Value.IdParameter() };
                string[] names = { "Status", "SiteVisit", DataExtensions.IdName };
                string status = this.Query<FieldQm<string>, SingleRecordWhereIdQp>(parameters, names).Single().Value;
                return status;
            }
            set
            {
                SqlCeParameter[] parameters = { value.Parameter("Status"), _DataGlobal.SiteVisitId.Value.IdParameter() };
                Update(parameters, "SiteVisit", DataExtensions.IdName);
            }
        }

        public ICollection<SiteVisit> SiteVisits
        {
            get
            {
                // Visits are ordered newest number first; for example numbers 1, 2, 3 come back as
                // 3, 2, 1.
                List<SiteVisitEntity> siteVisitEntities = SiteVisitEntities(false).OrderByDescending(s => s.Number).ToList();
                ICollection<SiteVisit> siteVisits = _Mapper.Map<ICollection<SiteVisit>>(siteVisitEntities);
                return siteVisits;
            }
        }

        public Site SiteWithSiteVisits
        {
            get
            {
                SiteEntity siteEntity = this.Query<SiteEntity, SingleRecordAllFieldsQp>("Site").Single();
                // Replaces the visit collection with the visits alone; plot measurements and other
                // children are not loaded here.
                siteEntity.SiteVisits = SiteVisitEntities(false);
                Site site = _Mapper.Map<Site>(siteEntity);
                return site;
            }
        }

        public Site SiteWithSiteVisitsAndPlotMeasurements
        {
            get
            {
                SiteEntity siteEntity = this.Query<SiteEntity, SingleRecordAllFieldsQp>("Site").Single();
                siteEntity.SiteVisits = SiteVisitEntities(false);
                // Issues one plot-measurement query per visit, so the cost grows with the number
                // of visits.
                siteEntity.SiteVisits.ForEach(sv => sv.PlotMeasurements = PlotMeasurementEntities(false, false, false, sv.Id));
                Site site = _Mapper.Map<Site>(siteEntity);
                return site;
            }
        }

        public IIdSelfTrackingCollection<SmallTreeTallyVm> SmallTreeTallyVms(Guid siteVisitId)
        {
            SqlCeParameter[] parameters = { siteVisitId.IdParameter() };
            // Queries the small tree tallies for the given visit id, maps them to view models and
            // resets tracking so the loaded rows begin unchanged.
            IList<SmallTreeTallyQm> qms = this.Query<SmallTreeTallyQm, SmallTreeTallyQp>(parameters, DataExtensions.IdName);
            IdSelfTrackingCollection<SmallTreeTallyVm> vms = _Mapper.Map<IdSelfTrackingCollection<SmallTreeTallyVm>>(qms);
            vms.ResetTracking();
            return vms;
        }

        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement(Guid smallWoodyDebrisMeasurementId)
        {
            SqlCeParameter[] parameters = { smallWoodyDebrisMeasurementId.IdParameter() };
            string[] names = { "SmallWoodyDebrisMeasurement", DataExtensions.IdName };
            // Fetches all fields of the row with this id; Single throws when the id matches no
            // row.
            SmallWoodyDebrisMeasurementEntity smallWoodyDebrisMeasurementEntity = this.Query<SmallWoodyDebrisMeasurementEntity, SingleRecordAllFieldsWhereIdQp>(parameters, names).Single();
            SmallWoodyDebrisMeasurement smallWoodyDebrisMeasurement = _Mapper.Map<SmallWoodyDebrisMeasurement>(smallWoodyDebrisMeasurementEntity);
            return smallWoodyDebrisMeasurement;
        }

        public SoilFeatureAssessment SoilFeatureAssessment(Guid soilFeatureAssessmentId)
        {
            SqlCeParameter[] parameters = { soilFeatureAssessmentId.IdParameter() };
            string[] names = { "SoilFeatureAssessment", DataExtensions.IdName };
            // Same lookup pattern for a soil feature assessment: a missing id throws rather than
            // returning null.
            SoilFeatureAssessmentEntity soilFeatureAssessmentEntity = this.Query<SoilFeatureAssessmentEntity, SingleRecordAllFieldsWhereIdQp>(parameters, names).Single();
            SoilFeatureAssessment soilFeatureAssessment = _Mapper.Map<SoilFeatureAssessment>(soilFeatureAssessmentEntity);
            return soilFeatureAssessment;
        }
    }
}
