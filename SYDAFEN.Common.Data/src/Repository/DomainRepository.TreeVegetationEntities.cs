/*
 * Loads survey records from a SQL Server Compact store through the inherited generic Query helper,
 * which takes a result model, a query-shape provider, an array of table and column names, and
 * optional SQL parameters built from Guids. Public members map the query results to domain objects
 * through _Mapper, while the private loaders return entity collections. Loaders that take
 * fillChildren, fillGraph and hasCycles run further queries for each parent row to fill child
 * collections, and when hasCycles is set they point each child back at its parent. Nested loaders
 * receive fillChildren as false and fillGraph unchanged, so deeper levels are filled only when
 * fillGraph is set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.Validation;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Validation;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Lookup;

namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        public IIdSelfTrackingCollection<Domain.Data.AccessNote> AccessNotes
        {
            get
            {
                // Every read of the property runs the query again and builds a new tracking
                // collection, so callers that read it repeatedly should keep the result; rows come
                // back ordered by SequenceNumber.
                var accessNoteQms =
                    Query<AccessNoteQm, AllRecordsAllFieldsOrderedQp>(arrayOf: new[] { "AccessNote", "SequenceNumber" });

                return _Mapper.Map<ISelfTrackingCollection<Domain.Data.AccessNote>>(accessNoteQms).ToIdSelfTrackingCollection(false); 
            }
        }

        public Domain.Data.CalibrationCall CalibrationCall(Guid calibrationCallId)
        {
            // Single throws InvalidOperationException when no row or more than one row matches the
            // id, so a missing calibration call surfaces as an exception, not as null.
            var entityCalibrationCall =
                Query<Data.Entity.CalibrationCall, SingleRecordAllFieldsWhereIdQp>(
                    arrayOf: new[] { "CalibrationCall", DataExtensions.IdName },
                    sqlParameterCollection: new[] { calibrationCallId.IdParameter() }).Single();

            return _Mapper.Map<Domain.Data.CalibrationCall>(entityCalibrationCall);
        }

        public Domain.Data.CrewMember CrewMember(Guid crewMemberId)
        {
            // As with calibration calls, Single makes a missing or duplicated id throw instead of
            // returning null.
            var entityCrewMember =
                Query<Data.Entity.CrewMember, SingleRecordAllFieldsWhereIdQp>(
                    arrayOf: new[] { "CrewMember", DataExtensions.IdName },
                    sqlParameterCollection: new[] { crewMemberId.IdParameter() }).Single();

            return _Mapper.Map<Domain.Data.CrewMember>(entityCrewMember);
        }

        public IEnumerable<Guid> CrewMemberIdsWithCertification(string certification)
        {
            // The certification string goes through the same IdParameter helper as the Guid ids,
            // so it is passed as the single filter value for the where clause.
            var crewMemberIdQms =
                Query<FieldQm<Guid>, AllRecordsWhereIdQp>(
                arrayOf: new[] { "CrewMemberId", "CrewMemberCertification", "CertificationType" },
                sqlParameterCollection: new[] { certification.IdParameter() });

            // ToList runs the query once here, so callers get a fixed list; a member listed twice
            // for the certification appears twice.
            return crewMemberIdQms.Select(crewMemberQm => crewMemberQm.Value).ToList();
        }

        public IEnumerable<CrewMemberLookup> CrewMemberLookup
        {
            get
            {
                // ToList materializes the rows once, because the Distinct and GroupJoin below both
                // enumerate this same list and would otherwise query twice.
                var crewMemberLookupQms = Query<CrewMemberLookupQm, CrewMemberLookupQp>().ToList();

                // GroupJoin matches each distinct row to every row with the same Id and gathers
                // their certifications, dropping nulls. For example, rows (A, X), (A, Y) and (B,
                // null) give A the list [X, Y] and B an empty list. The result is lazy, so the
                // grouping is recomputed on each enumeration.
                return crewMemberLookupQms
                    .Distinct(new CrewMemberLookupQmComparer())
                    .GroupJoin(crewMemberLookupQms, distinct => distinct.Id, entity => entity.Id, (distinct, entity) =>
                        new CrewMemberLookup
                        {
                            Id = distinct.Id,
                            FullName = $"{distinct.FirstName} {distinct.LastName}",
                            Certifications = entity.Select(e => e.Certification).Where(cert => cert != null).ToList()
                        });
            }
        }

        private ICollection<SuccessionInterpretation> SuccessionInterpretationEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            var successionInterpretations = Query<SuccessionInterpretation, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "SuccessionInterpretation", "PlotMeasurementId" },
                sqlParameterCollection: new[] { plotMeasurementId.IdParameter() }).ToList();

            // The non-short-circuit | gives the same result as || for booleans, so children load
            // when either flag is set. Each parent costs two extra queries.
            if (fillChildren | fillGraph)
                successionInterpretations.ForEach(successionInterpretation =>
                {
                    successionInterpretation.Disturbances = SuccessionInterpretationDisturbanceEntities(successionInterpretation.Id);
                    successionInterpretation.TreeSpecies = SuccessionInterpretationTreeSpeciesEntities(successionInterpretation.Id);

                    // The back-references make parent and child point at each other, so they are
                    // set only when the caller asks for a cyclic graph.
                    if (hasCycles)
                    {
                        successionInterpretation.Disturbances.ForEach(disturbance => disturbance.SuccessionInterpretation = successionInterpretation);
                        successionInterpretation.TreeSpecies.ForEach(treeSpecies => treeSpecies.SuccessionInterpretation = successionInterpretation);
                    }
                });

            return successionInterpretations;
        }

        /// <summary>
        /// Returns every tree-species row of one succession interpretation, with no ordering
        /// applied.
        /// </summary>
        private ICollection<SuccessionInterpretationTreeSpecies> SuccessionInterpretationTreeSpeciesEntities(Guid successionInterpretationId) =>
            Query<SuccessionInterpretationTreeSpecies, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "SuccessionInterpretationTreeSpecies", "SuccessionInterpretationId" },
                sqlParameterCollection: new[] { successionInterpretationId.IdParameter() }).ToList();

        private ICollection<SurfaceSubstrate> SurfaceSubstrateEntities(Guid plotMeasurementId) =>
            Query<SurfaceSubstrate, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "SurfaceSubstrate", "PlotMeasurementId" },
                sqlParameterCollection: new[] { plotMeasurementId.IdParameter() }).ToList();

        private ICollection<TiePoint> TiePointEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteNavigationId)
        {
            var tiePoints = Query<TiePoint, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "TiePoint", "SiteNavigationId" },
                sqlParameterCollection: new[] { siteNavigationId.IdParameter() }).ToList();

            // Each tie point triggers a location query and a reference-feature query, so the cost
            // grows with the number of tie points.
            if (fillChildren | fillGraph)
                tiePoints.ForEach(tiePoint =>
                {
                    // Passing false for fillChildren means the location's own children are filled
                    // only when fillGraph is set.
                    tiePoint.Location = LocationEntity(false, fillGraph, hasCycles, tiePoint.LocationId);
                    // The shared reference-feature loader is told which foreign-key column to
                    // filter on, here TiePointId.
                    tiePoint.ReferenceFeatures = ReferenceFeatureEntities(tiePoint.Id, "TiePointId");

                    if (hasCycles)
                    {
                        // LocationEntity can yield null when the tie point has no location, hence
                        // the check before adding the back-reference.
                        if (tiePoint.Location != null)
                            tiePoint.Location.TiePoints.Add(tiePoint);

                        tiePoint.ReferenceFeatures.ForEach(referenceFeature => referenceFeature.TiePoint = tiePoint);
                    }
                });

            return tiePoints;
        }

        private ICollection<TrackLog> TrackLogEntities(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            //read all
            var trackLogs = Query<TrackLog, AllRecordsAllFieldsQp>(arrayOf: new[] { "TrackLog" }).ToList();

            if (fillChildren | fillGraph)
                trackLogs.ForEach(trackLog =>
                {
                    // The GPS file is loaded per track log with fillChildren false, so its
                    // children load only for a full graph.
                    trackLog.GpsFile = GpsFileEntity(false, fillGraph, hasCycles, trackLog.GpsFileId);

                    if (hasCycles && trackLog.GpsFile != null)
                        trackLog.GpsFile.TrackLogs.Add(trackLog);
                });

            return trackLogs;
        }

        /// <summary>
        /// Ordering by TransectType happens in memory after the query, not in SQL.
        /// </summary>
        private ICollection<Entity.Transect> TransectEntities(Guid siteVisitId) =>
            Query<Entity.Transect, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "Transect", "SiteVisitId" },
                sqlParameterCollection: new[] { siteVisitId.IdParameter() }).OrderBy(transect=>transect.TransectType).ToList();

        private ICollection<TreeCoverOrigin> TreeCoverOrigins(Guid successionHistoryId) =>
            Query<TreeCoverOrigin, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "TreeCoverOrigin", "SuccessionHistoryId" },
                sqlParameterCollection: new[] { successionHistoryId.IdParameter() }).ToList();

        /// <summary>
        /// The second array element carries two column names in one string, so the order clause
        /// sorts by TreeMeasurementId and then SequenceNumber across all rows of the table.
        /// </summary>
        private ICollection<TreeDamage> TreeDamageEntities() =>
            Query<TreeDamage, AllRecordsAllFieldsOrderedQp>(
                arrayOf: new[] { "TreeDamage", "TreeMeasurementId, SequenceNumber" }).ToList();

        /// <summary>
        /// Overload that limits damages to one tree measurement, ordered by SequenceNumber only.
        /// </summary>
        private ICollection<TreeDamage> TreeDamageEntities(Guid treeMeasurementId) =>
            Query<TreeDamage, AllRecordsAllFieldsWhereIdOrderedQp>(
                arrayOf: new[] { "TreeDamage", "TreeMeasurementId", "SequenceNumber" },
                sqlParameterCollection: new[] { treeMeasurementId.IdParameter() }).ToList();

        /// <summary>
        /// Trees of a plot come back ordered by their Number column.
        /// </summary>
        private ICollection<Tree> TreeEntities(Guid plotId) =>
            Query<Tree, AllRecordsAllFieldsWhereIdOrderedQp>(
                arrayOf: new[] { "Tree", "PlotId", "Number" },
                sqlParameterCollection: new[] { plotId.IdParameter() }).ToList();

        /// <summary>
        /// Loss indicators come back ordered by LocationFrom.
        /// </summary>
        private ICollection<TreeLossIndicator> TreeLossIndicatorEntities(Guid treeMeasurementId) =>
            Query<TreeLossIndicator, AllRecordsAllFieldsWhereIdOrderedQp>(
                arrayOf: new[] { "TreeLossIndicator", "TreeMeasurementId", "LocationFrom" },
                sqlParameterCollection: new[] { treeMeasurementId.IdParameter() }).ToList();

        private ICollection<TreeMeasurement> TreeMeasurementEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            var treeMeasurements = Query<TreeMeasurement, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "TreeMeasurement", "PlotMeasurementId" },
                sqlParameterCollection: new[] { plotMeasurementId.IdParameter() }).ToList();

            // Each measurement triggers three child queries: log assessments, damages and loss
            // indicators.
            if (fillChildren | fillGraph)
                treeMeasurements.ForEach(treeMeasurement =>
                {
                    treeMeasurement.LogAssessments = LogAssessmentEntities(treeMeasurement.Id);
                    treeMeasurement.TreeDamages = TreeDamageEntities(treeMeasurement.Id);
                    treeMeasurement.TreeLossIndicators = TreeLossIndicatorEntities(treeMeasurement.Id);

                    if (hasCycles)
                    {
                        treeMeasurement.LogAssessments.ForEach(item => item.TreeMeasurement = treeMeasurement);
                        treeMeasurement.TreeDamages.ForEach(item => item.TreeMeasurement = treeMeasurement);
                        treeMeasurement.TreeLossIndicators.ForEach(item => item.TreeMeasurement = treeMeasurement);
                    }
                });

            return treeMeasurements;
        }

        public IEnumerable<Domain.Data.ValidationResult> ValidationResults(Guid siteVisitId, bool filterQaScoreRecord)
        {
            // The query rows are mapped into domain validation results before tracking is reset.
            var validationResultQms = ValidationResultQms(siteVisitId);
            var validationResults = _Mapper.Map<ICollection<Domain.Data.ValidationResult>>(validationResultQms);

            // remove any lingering self-state from prior source db reads
            validationResults.ForEach(vm => vm.ResetTracking());

            // The filter lower-cases the id before matching, so "QA0001" and "qa0002" are both
            // dropped, while "QA100" is kept. The filtered branch is lazy and is evaluated again
            // on each enumeration.
            return !filterQaScoreRecord
                ? validationResults
                : validationResults.Where(vr => !vr.ValidationId.ToLower().Contains("qa000"));
        }

        /// <summary>
        /// This query uses its own ValidationResultQp shape instead of the generic all-fields
        /// provider.
        /// </summary>
        private ICollection<ValidationResultQm> ValidationResultQms(Guid siteVisitId) =>
            Query<ValidationResultQm, ValidationResultQp>(
                arrayOf: new[] { "ValidationResult", "SiteVisitId" },
                sqlParameterCollection: new[] { siteVisitId.IdParameter() }).ToList();

        /// <summary>
        /// Returns every layer coverage of one vegetative plot item, with no ordering applied.
        /// </summary>
        private ICollection<Data.Entity.VegetativeLayerCoverage> VegetativeLayerCoverageEntities(Guid vegetativePlotItemId) =>
            Query<Data.Entity.VegetativeLayerCoverage, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "VegetativeLayerCoverage", "VegetativePlotItemId" },
                sqlParameterCollection: new[] { vegetativePlotItemId.IdParameter() }).ToList();

        /// <summary>
        /// Returns every layer summary of one plot measurement, with no ordering applied.
        /// </summary>
        private ICollection<VegetativeLayerSummary> VegetativeLayerSummaryEntities(Guid plotMeasurementId) =>
            Query<VegetativeLayerSummary, AllRecordsAllFieldsWhereIdQp>(
                arrayOf: new[] { "VegetativeLayerSummary", "PlotMeasurementId" },
                sqlParameterCollection: new[] { plotMeasurementId.IdParameter() }).ToList();

        private ICollection<VegetativePlotItem> VegetativePlotItemEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            // Items are ordered by SequenceNumber within the plot measurement, and that order is
            // kept in the returned list.
            var vegetativePlotItems = Query<VegetativePlotItem, AllRecordsAllFieldsWhereIdOrderedQp>(
                arrayOf: new[] { "VegetativePlotItem", "PlotMeasurementId", "SequenceNumber" },
                sqlParameterCollection: new[] { plotMeasurementId.IdParameter() }).ToList();

            if (fillChildren | fillGraph)
                vegetativePlotItems.ForEach(vegetativePlotItem =>
                {
                    // Coverages are the only child collection filled here; each plot item costs
                    // one extra query.
                    vegetativePlotItem.VegetativeLayerCoverages = VegetativeLayerCoverageEntities(vegetativePlotItem.Id);

                    if (hasCycles)
                        vegetativePlotItem.VegetativeLayerCoverages.ForEach(item => item.VegetativePlotItem = vegetativePlotItem);
                });

            return vegetativePlotItems;
        }
    }
}
