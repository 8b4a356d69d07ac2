/*
 * Reads site, site-visit, measurement and tree-detail data through the generic Query helper and
 * maps the resulting entities or query models into domain objects and view models with _Mapper.
 * Most lookups take an id as a parameter, but SiteVisitStatus instead relies on
 * _DataGlobal.SiteVisitId holding a value before it is read or written. Collections returned as
 * self-tracking get ResetTracking after mapping, so their tracking starts from the state just
 * loaded. Site builds an entity graph level by level and, when cycles are requested, wires
 * child-to-parent references before the graph is mapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Site;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using Site = SYDAFEN.Common.Data.Entity.Site;
using SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.ViewModel.Model.Site;
using static SYDAFEN.Common.Utility.BaseClass.DataExtensions;

namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        /// <summary>
        /// Child loaders always receive false for fillChildren, so only fillGraph carries loading
        /// deeper; for example, fillChildren true with fillGraph false calls each loader with
        /// (false, false, hasCycles) and yields one level of children.
        /// </summary>
        public Domain.Data.Site Site(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            // Single throws unless the Site query returns exactly one row, so an empty store or
            // several site rows fail here.
            var site = Query<Site, SingleRecordAllFieldsQp>("Site").Single();

            if (fillChildren || fillGraph)
            {
                site.Location = LocationEntity(false, fillGraph, hasCycles, site.LocationId);
                site.CrewMembers = CrewMemberEntities(false, fillGraph, hasCycles);
                site.Plots = PlotEntities(false, fillGraph, hasCycles);
                site.SiteVisits = SiteVisitEntities(false, fillGraph, hasCycles);
                site.TrackLogs = TrackLogEntities(false, fillGraph, hasCycles);
                site.AccessNotes = AccessNoteEntities;

                // With hasCycles the children also point back to their parents, so the graph can
                // be walked in both directions; without it only parent-to-child links are set.
                if (hasCycles)
                {
                    if (site.Location != null) site.Location.Sites.Add(site);

                    site.AccessNotes.ForEach(item => item.Site = site);
                    site.CrewMembers.ForEach(item => item.Site = site);

                    // The Join is evaluated by ToList purely for its side effect: each
                    // responsibility whose SiteVisitId matches a visit of this site gets that
                    // visit assigned, while unmatched responsibilities keep their current
                    // SiteVisit. Dropping ToList would leave the lazy Join unrun and no links set.
                    site.CrewMembers.SelectMany(crewMember => crewMember.Responsibilities).Join(site.SiteVisits,
                        crewMemberResponsibility => crewMemberResponsibility.SiteVisitId,
                        siteVisit => siteVisit.Id, (crewMemberResponsibility, siteVisit) =>
                        {
                            crewMemberResponsibility.SiteVisit = siteVisit;
                            return crewMemberResponsibility;
                        }).ToList();

                    site.Plots.ForEach(item => item.Site = site);

                    // Plot ids are cast to Guid? to match the nullable PlotId, so measurements
                    // with a null PlotId match no plot and keep their current Plot.
                    site.Plots.Join(site.SiteVisits.SelectMany(siteVisit => siteVisit.PlotMeasurements),
                        plot => (Guid?) plot.Id, plotMeasurement => plotMeasurement.PlotId,
                        (plot, plotMeasurement) =>
                        {
                            plotMeasurement.Plot = plot;
                            return plotMeasurement;
                        }).ToList();

                    site.SiteVisits.ForEach(item => item.Site = site);
                    site.TrackLogs.ForEach(item => item.Site = site);
                }
            }

            return _Mapper.Map<Domain.Data.Site>(site);
        }

        /// <summary>
        /// Reads the single SiteIdentifier column of the Site table; Single throws unless exactly
        /// one row comes back.
        /// </summary>
        public int SiteIdentifier => Query<FieldQm<int>, SingleRecordQp>(new[] {"SiteIdentifier", "Site"}).Single().Value;

        public SiteNavigationVm SiteNavigationVm(Guid siteVisitId)
        {
            var qms = Query<SiteNavigationVmQm, SiteNavigationVmQp>(new[] {siteVisitId.IdParameter()}).ToList();
            // No matching row gives null, while SingleOrDefault below throws if the query returns
            // more than one row.
            if (!qms.Any()) return null;

            return _Mapper.Map<SiteNavigationVm>(qms.SingleOrDefault());
        }

        public Domain.Data.CalibrationCall SiteVisitCalibrationCall(Guid siteVisitId)
        {
            // SingleOrDefault yields null when the visit has no calibration call and throws if it
            // has several.
            var calibrationCall =
                CalibrationCallEntities(true, true, false, siteVisitId).SingleOrDefault();
            return _Mapper.Map<Domain.Data.CalibrationCall>(calibrationCall);
        }

        public string SiteVisitComments(Guid? siteVisitId)
        {
            var comments = string.Empty;

            // A null id skips the query and returns the empty string.
            if (siteVisitId != null)
                comments = Query<FieldQm<string>, SingleRecordWhereIdQp>(new[] {siteVisitId.IdParameter()},
                        new[] {"Comments", "SiteVisit", IdName})
                    .Single()
                    .Value;

            return comments;
        }

        /// <summary>
        /// Goes through SiteVisits, so the ids come out in that property's order, highest visit
        /// Number first.
        /// </summary>
        public IEnumerable<Guid> SiteVisitIds => SiteVisits.Select(s => s.Id).ToList();

        public string SiteVisitStatus
        {
            get
            {
                // The current visit is taken from _DataGlobal, not from a parameter; Single throws
                // if that id matches no SiteVisit row.
                return Query<FieldQm<string>, SingleRecordWhereIdQp>(
                        new[] {_DataGlobal.SiteVisitId.Value.IdParameter()}, new[] {"Status", "SiteVisit", IdName})
                    .Single()
                    .Value;
            }

            set
            {
                // Writes the Status column of the SiteVisit row keyed by the current global visit
                // id.
                Update(new[] {value.Parameter("Status"), _DataGlobal.SiteVisitId.Value.IdParameter()},
                    new[] {"SiteVisit", IdName});
            }
        }

        public ICollection<Domain.Data.SiteVisit> SiteVisits
        {
            get
            {
                // Visits are loaded without children and sorted by Number descending, so the
                // latest visit comes first.
                var siteVisits = SiteVisitEntities(false, false, false).OrderByDescending(s => s.Number).ToList();

                return _Mapper.Map<ICollection<Domain.Data.SiteVisit>>(siteVisits);
            }
        }

        public Domain.Data.Site SiteWithSiteVisits
        {
            get
            {
                // Same single-row rule as Site: anything other than one Site row throws.
                var site = Query<Site, SingleRecordAllFieldsQp>("Site").Single();
                site.SiteVisits = SiteVisitEntities(false, false, false);

                return _Mapper.Map<Domain.Data.Site>(site);
            }
        }

        public Domain.Data.Site SiteWithSiteVisitsAndPlotMeasurements
        {
            get
            {
                var site = Query<Site, SingleRecordAllFieldsQp>("Site").Single();
                site.SiteVisits = SiteVisitEntities(false, false, false);
                // Runs one measurement query per visit, so the number of queries grows with the
                // number of visits.
                site.SiteVisits.ForEach(sv => sv.PlotMeasurements = PlotMeasurementEntities(false, false, false, sv.Id));

                return _Mapper.Map<Domain.Data.Site>(site);
            }
        }

        public IIdSelfTrackingCollection<SmallTreeTallyVm> SmallTreeTallyVms(Guid siteVisitId)
        {
            // Rows are mapped into a self-tracking collection; ResetTracking then treats the
            // loaded rows as the baseline for later change tracking.
            var qms = Query<SmallTreeTallyQm, SmallTreeTallyQp>(new[] {siteVisitId.IdParameter()}, new[] {IdName});
            var vms = _Mapper.Map<IdSelfTrackingCollection<SmallTreeTallyVm>>(qms);
            vms.ResetTracking();
            return vms;
        }

        public Domain.Data.SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement(Guid smallWoodyDebrisMeasurementId)
        {
            // Single throws when the id matches no row.
            var smallWoodyDebrisMeasurement = Query<SmallWoodyDebrisMeasurement, SingleRecordAllFieldsWhereIdQp>(
                    new[]
                    {
                        smallWoodyDebrisMeasurementId.IdParameter()
                    },
                    new[]
                    {
                        "SmallWoodyDebrisMeasurement",
                        IdName
                    })
                .Single();

            return _Mapper.Map<Domain.Data.SmallWoodyDebrisMeasurement>(smallWoodyDebrisMeasurement);
        }

        public Domain.Data.SoilFeatureAssessment SoilFeatureAssessment(Guid soilFeatureAssessmentId)
        {
            // Single throws when the id matches no row.
            var soilFeatureAssessment = Query<SoilFeatureAssessment, SingleRecordAllFieldsWhereIdQp>(
                    new[]
                    {
                        soilFeatureAssessmentId.IdParameter()
                    },
                    new[]
                    {
                        "SoilFeatureAssessment",
                        IdName
                    })
                .Single();

            return _Mapper.Map<Domain.Data.SoilFeatureAssessment>(soilFeatureAssessment);
        }

        public IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms(Guid siteVisitId)
        {
            // Unlike SmallTreeTallyVms, only the visit id parameter is passed, with no extra query
            // arguments.
            var qms = Query<StumpTallyQm, StumpTallyQp>(new[] {siteVisitId.IdParameter()});
            var vms = _Mapper.Map<IdSelfTrackingCollection<StumpTallyVm>>(qms);
            vms.ResetTracking();
            return vms;
        }

        public Domain.Data.Transect Transect(Guid transectId)
        {
            // Single throws when the id matches no row.
            var transect = Query<Transect, SingleRecordAllFieldsWhereIdQp>(new[] {transectId.IdParameter()}, new[] {"Transect", IdName}).Single();

            return _Mapper.Map<Domain.Data.Transect>(transect);
        }

        public IEnumerable<Domain.Data.Transect> Transects(Guid siteVisitId)
        {
            var transects = TransectEntities(siteVisitId);
            // Mapping into a tracked collection and resetting it makes the loaded transects the
            // starting point for tracking changes.
            var model = _Mapper.Map<IIdSelfTrackingCollection<Domain.Data.Transect>>(transects);
            model.ResetTracking();
            return model;
        }

        public IEnumerable<Domain.Data.TreeDamage> TreeDamages(Guid treeDetailId)
        {
            var listEntity = TreeDamageEntities(treeDetailId);
            // Damages for one tree detail, mapped into a self-tracking collection with tracking
            // reset after load.
            var treeDamages = _Mapper.Map<ISelfTrackingCollection<Domain.Data.TreeDamage>>(listEntity);
            treeDamages.ResetTracking();
            return treeDamages;
        }

        public IEnumerable<Domain.Data.TreeDamage> TreeDamages()
        {
            // The column order in this SELECT must match the positional reads in
            // TreeDamages(string); results are grouped by measurement and ordered by
            // SequenceNumber within each.
            return TreeDamages("SELECT Id ,TreeMeasurementId ,DamageAgentSeverityRatingId ,SeverityRatingValue\r\n            ,DamageAgent,SequenceNumber\r\n            FROM TreeDamage ORDER BY TreeMeasurementId, SequenceNumber");
        }

        public IEnumerable<Domain.Data.TreeDamage> TreeDamages(string qry)
        {
            var rows = SelectQuery(qry);
            // Capacity is sized from the row count up front.
            var treeDamages = new List<Domain.Data.TreeDamage>(rows.Count + 1);

            rows.ForEach(row =>
            {
                // The index walks the columns in the SELECT order: Id, TreeMeasurementId,
                // DamageAgentSeverityRatingId, SeverityRatingValue, DamageAgent, SequenceNumber;
                // the three nullable columns pass through DbNullable, while a null in Id,
                // TreeMeasurementId or SequenceNumber makes the direct cast throw.
                var i = 0;
                // IsNew is false because these rows already exist in the store.
                var treeDamage = new Domain.Data.TreeDamage() {IsNew = false,  Id = (Guid)row[i++], TreeMeasurementId = (Guid)row[i++],
                    DamageAgentSeverityRatingId = (Guid?)row[i++].DbNullable(),  SeverityRatingValue = (string)row[i++].DbNullable(),
                    DamageAgent = (string)row[i++].DbNullable(), SequenceNumber = (int)row[i++]};
                treeDamages.Add(treeDamage);
            });

            return treeDamages;
        }

        /// <summary>
        /// Null bounds are forwarded unchanged, so calling with (null, null) gives the same query
        /// as TreeDetails.
        /// </summary>
        public IIdSelfTrackingCollection<TreeDetailVm> PagedTreeDetails(int? startSector, int? endSector)
        {
            return TreeDetailsQuery(startSector, endSector);
        }

        public IIdSelfTrackingCollection<TreeDetailVm> SampleTreeDetails(Guid siteVisitId)
        {
            // The visit id is passed as a plain string; results are ordered by the plot
            // measurement type's Order() value, then tagging sector, then tree number.
            var qms = Query<TreeDetailQm, SampleTreeDetailsQp>(new[] { siteVisitId.ToString()});
            var orderedEnum = _Mapper.Map<IIdSelfTrackingCollection<TreeDetailVm>>(qms).OrderBy(
                vm => vm.PlotMeasurementType.Order()).ThenBy(vm => vm.TaggingSectorNumber).ThenBy(vm => vm.Number);
            return orderedEnum.ToIdSelfTrackingCollection(false);
        }

        public IIdSelfTrackingCollection<TreeDetailVm> CalculatedSampleTreeDetails(IEnumerable<Guid> treeMeasurementIds)
        {
            // An empty id list returns an empty collection without a query; continuing would make
            // Substring get length -1 and throw.
            if (!treeMeasurementIds.Any())
            {
                return new IdSelfTrackingCollection<TreeDetailVm>();
            }

            var whereBuilder = new StringBuilder();
            // Builds a quoted, comma-separated list: two ids produce "'a','b'," and the next line
            // removes the final comma to leave "'a','b'".
            treeMeasurementIds.ForEach(id => whereBuilder.AppendFormat("'{0}',", id));
            var where = whereBuilder.ToString().Substring(0, whereBuilder.Length - 1);
            var qms = Query<TreeDetailQm, CalculatedSampleTreeDetailsQp>(@where);
            var treeMeasurements = _Mapper.Map<IIdSelfTrackingCollection<TreeDetailVm>>(qms);
            // Sorted by visit, then the measurement type's own value rather than its Order() as in
            // SampleTreeDetails, then tagging sector and tree number.
            treeMeasurements = treeMeasurements
                .OrderBy(vm => vm.SiteVisitId)
                .ThenBy(vm => vm.PlotMeasurementType)
                .ThenBy(vm => vm.TaggingSectorNumber)
                .ThenBy(vm => vm.Number)
                .ToIdSelfTrackingCollection();

            return treeMeasurements;
        }

        public TreeDetailVm CalculatedTopHeightTreeDetail(Guid siteVisitId)
        {
            // Only the first mapped row is returned, or null when the query returns nothing.
            var qms = Query<TreeDetailQm, CalculatedTopHeightTreeDetailQp>(siteVisitId.ToString());
            var vms = _Mapper.Map<IIdSelfTrackingCollection<TreeDetailVm>>(qms);
            return vms.FirstOrDefault();
        }

        /// <summary>
        /// The unpaged form: both sector bounds stay null.
        /// </summary>
        public IIdSelfTrackingCollection<TreeDetailVm> TreeDetails => TreeDetailsQuery();

        private IIdSelfTrackingCollection<TreeDetailVm> TreeDetailsQuery(int? startSector = null, int? endSector = null)
        {
            // Each bound becomes its decimal string or stays null, so either end of the sector
            // range can be left open independently.
            var qms = Query<TreeDetailQm, PagingTreeDetailsQp>(new[] { startSector == null ? (string)null : startSector.ToString(), endSector == null ? (string)null : endSector.ToString() });
            var orderedEnum =
                _Mapper.Map<IIdSelfTrackingCollection<TreeDetailVm>>(qms).OrderBy(vm => vm.SiteVisitId)
                    .ThenBy(
                        vm => vm.PlotMeasurementType)
                    .ThenBy(
                        vm => vm.TaggingSectorNumber)
                    .ThenBy(vm => vm.Number);
            return orderedEnum.ToIdSelfTrackingCollection(false);
        }
    }
}
